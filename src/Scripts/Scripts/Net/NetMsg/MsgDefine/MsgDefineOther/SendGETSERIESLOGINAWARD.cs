/// <summary>
/// Claims a login award, sending seriesId as one byte after the message head.
/// </summary>
public class SendGETSERIESLOGINAWARD : NetMsg
{
	public byte seriesId;

	public SendGETSERIESLOGINAWARD()
	{
		m_ID = 1101;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		
		NetMsg.FormatByte(seriesId);

		return NetMsg.EndFormat();
	}
}
