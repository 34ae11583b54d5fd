/*
 * Formats a message with two ints, m_ClientTime then m_Latency, filled by the caller, with
 * m_Secret set to 567. Clone returns a new instance with both at 0.
 */
using UnityEngine;

public class SendPingMsg : NetMsg
{
	public int m_ClientTime;

	public int m_Latency;

	public SendPingMsg()
	{
		m_ID = 16;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(m_ClientTime);
		FormatInt(m_Latency);
		return EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendPingMsg();
	}
}
