/// <summary>
/// Claims the award for level m_Lv, written as one int after the message head.
/// </summary>
public class SendGetTotalPayAward : NetMsg
{
	public int m_Lv;

	public SendGetTotalPayAward()
	{
		m_ID = 993;
		m_MsgLen = 0;
		m_Secret = 111;
	}
	public override NetMsg Clone()
	{
		return new SendGetTotalPayAward();
	}
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatInt(m_Lv);
		return NetMsg.EndFormat();
	}
}
