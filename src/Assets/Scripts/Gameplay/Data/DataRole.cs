/*
 * Client record of a player role, adding identity, currency, progression and cultivation fields to
 * the combat stats in DataRoleBase. It has no logic beyond Copy, which overwrites this object's
 * fields from another DataRole one assignment at a time.
 */
using System.Collections.Generic;

public class DataRole : DataRoleBase
{
	public long	m_GUID;
	public int	m_AcctId;
	/// <summary>
	/// It starts as string.Empty rather than null, but Copy replaces it with whatever the source
	/// holds.
	/// </summary>
	public string m_Name = string.Empty;
	public int	m_HeadImgID;		// 头像对应图片ID				
	public byte	m_Class;											//RoleClass	职业	NPC/1战士2法师3治疗
	public byte m_Gender;											//byte		性别	byte 12男 13女 others神兽
	public short m_Level;											//int		真实level	可修改
	public int	m_CurExp;											//long		现有经验	exp可修改
	public int	m_NeedExp;											//long		升级所需经验
	public int	m_Gold;												//long		现有铜钱	可修改
	public int	m_MallMoney;										//元宝	
	public int	m_mapId;											//int		当行的地图ID
	public byte m_IsBanned;											//int		封禁标记	读条受影响
	public string m_BannedReason = string.Empty;
	public long	m_OnlineTime;										//long		(累计)在线时间
	public long	m_LatestOnline;
	public int	m_State;
	/// <summary>
	/// This list is created with each object, but Copy replaces it instead of filling it.
	/// </summary>
	public List<int> m_TitleSys = new List<int>();					//int		称号ID
	public int	m_CurTitle;											//int		当前选中称号	类型，显示那种称号，显示中的技能最多
	public short m_fastadd;
	public int	m_iBarracksId;										//int		兵营ID
	public int	m_BagItemCount;
	public int	m_CangkuItemCount;
	public string m_sLoginTime = string.Empty;
	public int	m_iJiFen;		// 积分
	public int	m_iCurChongZhiMoney;
	public int	m_iVipFlag;
	public int	m_iTotalPayFlag;
	public int	m_TrainHP;
	public int	m_TrainAttack;
	public int	m_TrainDefense;
	public int	m_TrainRoar;
	public bool	m_QiCheng;
		
	public List<int> m_RideList = new List<int>();					//坐骑
	public int	m_iCense;
	public int	m_iYuanAtt;
	public int	m_iYuanDefe;
	public int	m_iYuanHp;
	public int	m_iYuanRoar;
	public byte	m_RaceID;
	public int	m_iBang_Pai;										// 帮派id
	public int	m_iCurSoul;											//经验石
	public int	m_Vigor;											//体力
	public int	m_VigorMax;										
	public int	m_Physique;											//体质
	public int	m_Spirit;											//精神
	public int	m_Status;											//状态值
	public int	m_Bright;											//灵力
	public byte	m_Rank;												//军阶
	public int	m_iYuanQi;											//元气
	/// <summary>
	/// It starts at 1, unlike the other counters here, which default to 0.
	/// </summary>
	public int	m_iBreakThroughLevel = 1;
	public int	m_iBreakThroughPoint;
	public int	m_iPotentialPoint;
	public int	m_iFullLv;											//满级等级
	public byte	m_isHaveBatiBuff;
	public int	m_iStrength;										//修为 以前用来描述强度
	public int	m_openFaBao;
	public int	m_iCurVim;											//斯塔米娜


	/// <summary>
	/// Being static, this is shared by every DataRole, and Copy never touches it.
	/// </summary>
	static public int SPVPType = -1;// 跨服模式

	/// <summary>
	/// The inherited DataRoleBase stats, m_iFullLv, m_isHaveBatiBuff, m_iStrength and m_openFaBao
	/// are not assigned here, so they keep this object's current values. A null dr throws a
	/// NullReferenceException on the first assignment.
	/// </summary>
	public void Copy( DataRole dr )
	{
		this.m_GUID   = dr.m_GUID;
		this.m_AcctId = dr.m_AcctId;
		this.m_Name   = dr.m_Name;
		this.m_HeadImgID = dr.m_HeadImgID;
		this.m_Class     = dr.m_Class;
		this.m_Gender    = dr.m_Gender;
		this.m_Level     = dr.m_Level;
		this.m_CurExp    = dr.m_CurExp;
		this.m_NeedExp   = dr.m_NeedExp;
		this.m_Gold      = dr.m_Gold;
		this.m_MallMoney = dr.m_MallMoney;
		this.m_mapId     = dr.m_mapId;
		this.m_IsBanned  = dr.m_IsBanned;
		this.m_BannedReason = dr.m_BannedReason;
		this.m_OnlineTime   = dr.m_OnlineTime;
		this.m_LatestOnline = dr.m_LatestOnline;
		this.m_State       = dr.m_State;// PlayerState = 1在线 2脱机治疗 3下线等待
		// Lists are assigned by reference, so after Copy both roles share the same m_TitleSys and
		// m_RideList objects. A change made through one is seen through the other.
		this.m_TitleSys    = dr.m_TitleSys;
		this.m_CurTitle    = dr.m_CurTitle;
		this.m_fastadd     = dr.m_fastadd;
		this.m_iBarracksId = dr.m_iBarracksId;
		this.m_BagItemCount   = dr.m_BagItemCount;
		this.m_CangkuItemCount = dr.m_CangkuItemCount;
		this.m_sLoginTime  = dr.m_sLoginTime;
		this.m_iJiFen      = dr.m_iJiFen;
		this.m_iCurChongZhiMoney = dr.m_iCurChongZhiMoney;
		this.m_iVipFlag    = dr.m_iVipFlag;
		this.m_iTotalPayFlag = dr.m_iTotalPayFlag;
		this.m_TrainHP     = dr.m_TrainHP;
		this.m_TrainAttack = dr.m_TrainAttack;
		this.m_TrainDefense = dr.m_TrainDefense;
		this.m_TrainRoar   = dr.m_TrainRoar;
		this.m_QiCheng     = dr.m_QiCheng;
		this.m_RideList    = dr.m_RideList;
		this.m_iCense      = dr.m_iCense;
		this.m_iYuanAtt    = dr.m_iYuanAtt;
		this.m_iYuanDefe   = dr.m_iYuanDefe;
		this.m_iYuanHp     = dr.m_iYuanHp;
		this.m_iYuanRoar   = dr.m_iYuanRoar;
		this.m_RaceID      = dr.m_RaceID;
		this.m_iBang_Pai   = dr.m_iBang_Pai;
		this.m_iCurSoul    = dr.m_iCurSoul;
		this.m_Vigor       = dr.m_Vigor;
		this.m_VigorMax    = dr.m_VigorMax;
		this.m_Physique    = dr.m_Physique;
		this.m_Spirit      = dr.m_Spirit;
		this.m_Status      = dr.m_Status;
		this.m_Bright      = dr.m_Bright;
		this.m_iYuanQi     = dr.m_iYuanQi;
		this.m_iBreakThroughLevel = dr.m_iBreakThroughLevel;
		this.m_iBreakThroughPoint = dr.m_iBreakThroughPoint;
		this.m_iPotentialPoint = dr.m_iPotentialPoint;
		this.m_Rank        = dr.m_Rank; // 军阶
		this.m_iCurVim     = dr.m_iCurVim;
	}
}
