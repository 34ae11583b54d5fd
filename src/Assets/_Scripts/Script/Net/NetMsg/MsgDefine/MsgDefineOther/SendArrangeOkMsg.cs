/// <summary>
/// Confirms an arrangement by sending m_iArrangeState as one byte after the head. Clone returns a
/// new message with that state reset to 0.
/// </summary>
public class SendArrangeOkMsg : NetMsg
{
	public byte	m_iArrangeState;
	
	
	public SendArrangeOkMsg()
	{
		m_ID     = 793;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new SendArrangeOkMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		
		NetMsg.FormatByte(m_iArrangeState);
		
		return NetMsg.EndFormat();
	}
}
