/// <summary>
/// One cooldown channel: seconds remaining, full duration, and a channel id that defaults to 1.
/// </summary>
public class CDChannelData
{
	public CDChannelData()
	{
	}

	public float m_CDRemain;

	public float m_CDMax;

	public int m_CDChannel = 1;
}
