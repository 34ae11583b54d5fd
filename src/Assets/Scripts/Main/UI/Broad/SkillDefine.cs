// 技能 id / SkillManager.m_skillidLengthx 的值
public enum SKILL_FLAG
{
	ACTIVE_SKILL = 1,	// 连击技能
}

// 技能表 scope 列
public enum SKILL_SCOPE
{
	SKILL_SCOPE_S = 0,	// 单体：按施法距离找目标，否则按作用半径
}

// 技能表 type 列，与 SlotType 一致
public enum SKILL_TYPE
{
	ALWAYS_SKILL = (int)SlotType.SKILL_TPASSIVE,	// 被动技能
}

// 地图的 PVP 类型(DataRole.SPVPType)
public enum DIVISION_FIELD
{
	DF_NULL = 0,	// 不可攻击其他玩家
}
