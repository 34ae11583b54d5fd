/// <summary>
/// Display data for one game object: name, level, server id, max and current blood, magic and
/// anger, head, job, PK mode, team flag, guid and type. CopyData copies everything from another
/// instance except ObjGuid and ObjType, which keep their current values. Clear restores every
/// field's initial value, with ObjGuid back to -1 and level back to 1, except ObjType, which it
/// leaves as it was. Neither method checks for a null argument or allocates anything.
/// </summary>
public class ObjectData
{
    public string textName = "";			// 名称
	public int nLevel = 1;					// 等级
	public int nServID = 0;					// 服务器ID
	public int	iMaxBlood = 0;				// 最大生命值
	public int	iMaxMagic = 0;				// 最大魔法值
	public int	iMaxAnger = 0;				// 最大怒气
	public int	iBlood = 0;					// 当前生命值
	public int	iMagic = 0;					// 当前魔法值
	public int 	iAnger = 0;					// 当前怒气
	public int	iObjectHeadID = 0;			// 头像ID
	public int	iObjectJobID = 0;			// 职业
	public int	iPkModeID = 0;				// PK模式
	public int iTeamFlag = 0;
	public long  ObjGuid = -1;
	public int	ObjType = 0;
	
	public void CopyData(ObjectData tempObjData)
	{
		this.textName = tempObjData.textName;
		this.iBlood = tempObjData.iBlood;
		this.nLevel = tempObjData.nLevel;
		this.nServID = tempObjData.nServID;
		this.iMaxBlood = tempObjData.iMaxBlood;
		this.iMaxMagic = tempObjData.iMaxMagic;
		this.iMaxAnger = tempObjData.iMaxAnger;
		this.iBlood = tempObjData.iBlood;
		this.iMagic = tempObjData.iMagic;
		this.iAnger = tempObjData.iAnger;
		this.iObjectHeadID = tempObjData.iObjectHeadID;
		this.iObjectJobID = tempObjData.iObjectJobID;
		this.iPkModeID = tempObjData.iPkModeID;
		this.iTeamFlag = tempObjData.iTeamFlag;
	}
	public void Clear()
	{
		ObjGuid = -1;
		textName = "";			// 名称
		nLevel = 1;					// 等级
		nServID = 0;					// 服务器ID
		iMaxBlood = 0;				// 最大生命值
		iMaxMagic = 0;				// 最大魔法值
		iMaxAnger = 0;				// 最大怒气
		iBlood = 0;					// 当前生命值
		iMagic = 0;					// 当前魔法值
		iAnger = 0;					// 当前怒气
		iObjectHeadID = 0;			// 头像ID
		iObjectJobID = 0;			// 职业
		iPkModeID = 0;				// PK模式
		iTeamFlag = 0;	
	}
}
