/// <summary>
/// Four int fields per scene: its id, score, entry count and area type.
/// </summary>
public struct MapNationStruct
{
	public int m_SceneID;
	public int m_Score;
	public int m_EnterTimes;
	public int m_AreaType;
};
