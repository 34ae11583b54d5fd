/*
 * Formats a message whose body is the single constant byte 1, with no caller-set fields.
 */
using UnityEngine;

public class SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg : NetMsg
{
	public SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg()
	{
		m_ID = 1018;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte(1);
		return EndFormat();
	}
}
