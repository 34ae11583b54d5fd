/// <summary>
/// Asks to enter a map, sending mapid as one int after the message head.
/// </summary>
public class SendLHSLEnterMapMsg : NetMsg
{
	public int mapid;
	public SendLHSLEnterMapMsg()
	{
		m_ID     = 1061;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
        FormatHead();
		NetMsg.FormatInt(mapid);
		
		return NetMsg.EndFormat();
	}
}
