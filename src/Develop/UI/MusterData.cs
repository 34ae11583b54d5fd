/// <summary>
/// Data for a muster member: change flag, job, PK mode, HP/MP/anger with preset non-zero values,
/// level, server id, head, name, team flag.
/// </summary>
public class MusterData
{
    public bool m_IsChanged;
    public int  iMusterJobID;
	public int	iPkModeID;
	public int	m_MaxHP = 200;
	public int	m_MaxMP = 200;
	public int	m_MaxAnger = 200;
	public int	m_CurHP = 37;
	public int	m_CurMP = 127;
	public int	m_CurAnger = 107;
	public short m_Level = 56;
	public int	nServID = 100;
	public int m_HeadImgID;
	public string textName;
	public int iTeamFlag = 1;
}
