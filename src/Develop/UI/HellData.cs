public class HellData
{	
	public int m_iSkillBossCnt;		// 已经杀死的小BOSS数量
	
	public int m_iTotalBossCnt;		// 当前关卡BOSS总数量
	
	public string m_sBossName;		// 下一个BOSS名字
	
	public int m_iExp;				// 当前关卡总累计的奖励经验

	public int m_iTime;				// 当前闯关用了多长时间
	
	public int m_iCurGuanCnt;		// 当前通过第几关	
	
	public int m_iTotalGuanCnt;		// 通过装备副本需要的关卡数量
}
