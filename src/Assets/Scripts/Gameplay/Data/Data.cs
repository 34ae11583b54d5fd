//属性结构
public class Data_ATTR
{
	public Data_ATTR()
	{
	}
}
public class DataRoleBase : Data_ATTR
{
	public int				m_CurHp;			// Hp  当前生命A
	public int				m_MaxHp;			// HpM 生命上限B
	public int				m_HpRec;			// HpRev 生命回复速度C
	public int				m_PhyAttack;		//2物理攻击力
	public int				m_PhyDefense;		//3物理防御 
	public int				m_CurAnger;			//  怒气	
	public int				m_MaxAnger;			// 怒气上限	
	public int				m_Roar;				//5震慑值
	public int				m_VipLevel;			//10VIP等级
	public int				m_CurMp;			// Mp  当前蓝量D
	public int				m_MaxMp;			// MpM 蓝量上限E
	public int				m_MpRec;			// MpRev 蓝量回复速度F
	public int				m_MagicAttack;		//15法术攻击力
	public int				m_MagicDefense;		//16法术防御力
	public int				m_AttackPower;		//20总攻击力
	public int				m_HitRate;			//21命中
	public int				m_DodgeRate;		//22闪避	
	public int				m_CruelRate;		//23暴击率
	public int				m_Tenacity;			//24坚韧值	
	public int				m_Lead;				//modelId,统帅		
	public int 				m_KindValue;		//善恶
	public int				m_GuiltyValue;		//PK值
	public int				m_MomentKill;		//60瞬间杀伤
	public int				m_GeDang;			//61格挡	
	public int				m_ChaiZhao;			//62拆招
	public int				m_PoFang;			//63破防
	public int				m_ZhaoJia;			//64招架
};

public class DataDefine
{
	/// <summary>
	/// Coordinates are scaled by 1024 between Unity and the server. Both sides must use the same
	/// factor or positions drift.
	/// </summary>
	public const float NET_SCALE_FACTOR = 1024.0f;					// Unity和服务端坐标缩放倍数
	public const int NET_POS_DIST = 2;								// 自定义发包坐标间隔
	public const float DELTA_TIME = 0.005f;							// 计算延时间隔
	public const float NET_RUN_MAX_DIST = 2.0f;						// Unity客户端发包生效最大间距
	/// <summary>
	/// A float below 0.01 in magnitude is treated as zero. For example, 0.005 counts as zero and
	/// 0.02 does not.
	/// </summary>
	public const float ZERO = 0.01f;								// 判定为0的极小浮点数
	public const float REPATH_DIST = 2.0f;							// 发生跳跃所导致的动量和速度的修改不做边界修改/TickMove( 发生切换移动路径时不做边界修改，避免出现一段滞缓过程 )
};
