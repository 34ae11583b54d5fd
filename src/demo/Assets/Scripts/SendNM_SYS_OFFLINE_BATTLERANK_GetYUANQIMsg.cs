/*
 * Formats a message whose body is the single constant byte 1; callers set no fields.
 */
using UnityEngine;

public class SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg : NetMsg
{
	public SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg()
	{
		m_ID = 1022;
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
