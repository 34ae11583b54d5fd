// 主界面模块按钮的开启条件：教它的新手引导组(ModuleCell.IsNeed 查 m_iNewComerFlag 的该组位)
public enum MODULE_CONDITION
{
	SKILL = 9,
	ROLE = 12,
	BAG = 14,
	XIULIANCHANG = 15,
	TEAM = 19,
	SHOP = 25,
}
