/// <summary>
/// Value struct grouping three int attack settings with one effect name string.
/// </summary>
public struct GS_AttackConfig
{
	public int m_AttackDis;
	public int m_AttackSpeed;
	public int m_AttackFlySpeed;
	public string m_AttackEffectName;
};
