/// <summary>
/// Requests the helper partner list. The body is the private byte iErrorId, which this class never
/// sets, so it stays 0.
/// </summary>
public class SendApplyHelpfulPartnerListMsg : NetMsg
{	
	byte iErrorId;
	
	public SendApplyHelpfulPartnerListMsg()
	{
		m_ID     = 1189;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// 帮手战术
		NetMsg.FormatByte(iErrorId);
		return NetMsg.EndFormat();
	}
}
