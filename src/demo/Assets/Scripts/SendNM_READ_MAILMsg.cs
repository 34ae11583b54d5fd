/*
 * Formats a message carrying the 64-bit mail id after the header. Clone returns a new instance
 * with id left at 0.
 */
using UnityEngine;

public class SendNM_READ_MAIL: NetMsg
{
	public long id;

	public SendNM_READ_MAIL()
	{
		m_ID = 914;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_READ_MAIL();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt64(id);
		return EndFormat();
	}
}
