/*
 * Formats a message whose body is the single m_Type byte. This type sets m_Secret to 567.
 */
using UnityEngine;

public class SendNM_SYS_RANKGETAWARDMsg : NetMsg
{
	private HonourManager m_Manager;

	public byte m_Type;

	public SendNM_SYS_RANKGETAWARDMsg()
	{
		m_ID = 954;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte(m_Type);
		return EndFormat();
	}
}
