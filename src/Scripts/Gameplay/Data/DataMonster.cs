public class DataMonster
{
	/// <summary>
	/// This is held as a 64-bit long.
	/// </summary>
	public long m_GUID;						// int		"唯一标识"				
	public int	m_NpcID;					//MconsterID	npcID
	public byte m_NpcType;					//byte		npcType 
	public int m_Zhenying;					// int		"阵营"				
	public string m_DispName = string.Empty;
										//short		Lv		等级
	public short m_Level;				
	public int m_Exp;						//Exp		掉落
	public int m_Zudang;					//int		阻挡
	public int m_Chuanyue;					//int		穿越
	public int m_Baseai;					//int		Ai
	public int m_CurHp;					
	public int m_CurMp;					
	public int m_MaxHp;					
	public int m_MaxMp;					
	public int m_HpHuifu;				
	public int m_MpHuifu;				
										//int[]		Attack	
	public int[] m_Attack;				
										// int[]		Defend	
	public int[] m_Defend;				
	public int m_HitTarget;				
	public int m_Jook;					
	public int m_ReliveTime;			//int		RelivTime	复活时间篇家
	public int m_iBornDir;				//int		方向
};
