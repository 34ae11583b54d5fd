/// <summary>
/// Switches to line m_LineId, sent as one int after the message head.
/// </summary>
public class SendEnterLine : NetMsg
{
	public int m_LineId;

	public SendEnterLine()
	{
		m_ID = 802;
		m_MsgLen = 0;
		m_Secret = 123;


	}

	public override NetMsg Clone()
	{
		return new SendEnterLine();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatInt(m_LineId);

		return NetMsg.EndFormat();
	}
}
