/// <summary>
/// Plain skill attributes with no methods: id, template, spell mode and level range; display
/// strings defaulting to "0"; learning requirements; skill type; slot id and position, which start
/// at -1; scope and combo slot; MP and rage costs; cooldown channels and times; range, radius and
/// target type (default 1); animation and effect ids; activation level; and a SkillInfo reference.
/// m_waitGCD starts true, and the other numeric fields start at zero.
/// </summary>
public class SkillAttr
{
	public int m_skillID = 0;			// 技能ID
	public string m_skillname = "0";	// 技能模板
	public int m_skillSpell = 0;			// 技能释放方式是主动还是被动
	public int m_skillLevel = 0;		// 技能当前启示化等级
	public int m_skillMaxLevel = 0;		// 技能的最大等级
	public string m_iconname = "0";
	public string m_skillDesc = "0";
	public string m_skillLevelDesc = "0";
	public string m_skillNextLevelDesc = "0";
	public string m_skillFromDesc1 = "0";
	
	public int m_learnReqLv = 0;
	public int m_learnReqSpell = 0;
	public int m_learnCost = 0;
	
	public int m_skillType = 0;
	//为了实现技能滑动栏位，这里加一个变量
	public int slotid = -1;
	public int slotpos = -1;
    public int m_skillScope = 0;
	
	public int m_lianjiSlot = 0;
	
	public int m_mpCost = 0;
	public int m_rageCost = 0;
	public int m_leastRageCost = 0;
	
	public int m_TrigCDChannel;		// 实际技能冷却
	
	public float m_TrigCDTime = 0;
	public float m_TrigGCDTime = 0;
	
	public bool m_waitGCD = true;
    public int m_waitCDChannel;		// 公共技能冷却

	public float m_useRange = 0;	// 作用范围
	public float m_affectRadius = 0;	// 作用范围半径
	public int m_targetType = 1;	//目标类型

    public int m_skillMotive;   // 技能类型
	public int m_castAnime;		// 施法动画
	public int m_castEffect;	// 施法时的特效
	public int m_bulletEffect;		// 子弹
	public int m_hitEffect;			// 击中时的特效
	public int m_hitAnime;			// 击中后的动画
	public int m_effectPlayTimes;	// 击中特效的播放时间
	public int m_effectPlayDelay;	// 击中特效的播放时间
	
	public int m_activeLv;
	public SkillInfo m_skillInfo;
}
