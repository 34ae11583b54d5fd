/*
 * Formats a message whose body is the single int m_iOrder, with m_Secret set to 567. Clone returns
 * an instance with m_iOrder at 0.
 */
using UnityEngine;

public class SendNewWanFaFlagMsg : NetMsg
{
	public int m_iOrder;

	public SendNewWanFaFlagMsg()
	{
		m_ID = 1123;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new SendNewWanFaFlagMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(m_iOrder);
		return EndFormat();
	}
}
