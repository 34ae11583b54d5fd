// 兵魂数量变化提示的字典编号
public enum PartnerDef
{
	/// <summary>
	/// ADD_JINGHUN and REM_JINGHUN take consecutive dictionary ids.
	/// </summary>
	ADD_JINGHUN = 25090,
	REM_JINGHUN = 25091,
}
