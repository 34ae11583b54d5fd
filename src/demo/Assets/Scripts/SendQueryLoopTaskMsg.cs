/*
 * Formats a message whose body is the private refresh byte, which this class leaves at 0, with
 * m_Secret set to 321.
 */
using UnityEngine;

public class SendQueryLoopTaskMsg : NetMsg
{
	private byte refresh;

	public SendQueryLoopTaskMsg()
	{
		this.m_ID = 805;
		this.m_MsgLen = 0;
		this.m_Secret = 321;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		base.FormatHead();
		FormatByte(this.refresh);
		return EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendQueryLoopTaskMsg();
	}
}
