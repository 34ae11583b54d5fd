/// <summary>
/// Sends a choice for an item roll: the index as an int, then the operation type as a byte.
/// </summary>
public class SendLHSLRollItemMsg : NetMsg
{
	public int      index;
	public byte operatetype;
	public SendLHSLRollItemMsg()
	{
		m_ID     = 1056;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatInt(index);
		NetMsg.FormatByte(operatetype);
		
		return NetMsg.EndFormat();
	}
}
