/// <summary>
/// Sends the chosen supply index as one byte after the message head.
/// </summary>
public class SendDanGuardSupplyMsg:NetMsg
{
	public byte iSupplyIndex;
	
	public SendDanGuardSupplyMsg()
	{
		m_ID = 937;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(iSupplyIndex);
		return NetMsg.EndFormat();
	}
}
