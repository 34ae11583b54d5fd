/*
 * Formats a message whose body is the single constant byte 0; callers set no fields.
 */
using UnityEngine;

public class SendREQUESTSERIESLOGINSTATE : NetMsg
{
    public SendREQUESTSERIESLOGINSTATE()
	{
		m_ID = 1097;
		m_MsgLen = 0;
		m_Secret = 123;
	}

    public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte(0);
		return EndFormat();
	}
}
