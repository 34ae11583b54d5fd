/// <summary>
/// Requests a rename by sending m_NewName as one string after the message head.
/// </summary>
public class SendChangeNameMsg : NetMsg
{							
	public string m_NewName;
	
	public SendChangeNameMsg()
	{
		m_ID     = 1047;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendChangeNameMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatString(m_NewName);

		return NetMsg.EndFormat();
	}
}
