/// <summary>
/// Accepts an invite by sending iTeamWorkMapId as an int and then strInviterName as a string. These
/// default to 0 and an empty string.
/// </summary>
public class SendLHSLAcceptInviteMsg : NetMsg
{	
	public int iTeamWorkMapId = 0;
	public string strInviterName = string.Empty;
	
	public SendLHSLAcceptInviteMsg()
	{
		m_ID     = 1137;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
	
		//格式化字段
		NetMsg.FormatInt(iTeamWorkMapId);
		NetMsg.FormatString(strInviterName);
		
		return NetMsg.EndFormat();
	}
}
