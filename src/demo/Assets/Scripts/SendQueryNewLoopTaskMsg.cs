/*
 * Formats a message whose body is the private refresh byte, which this class leaves at 0. Clone
 * returns a new instance.
 */
using UnityEngine;

public class SendQueryNewLoopTaskMsg : NetMsg
{
	private byte refresh;

	public SendQueryNewLoopTaskMsg()
	{
		this.m_ID = 807;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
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
		return new SendQueryNewLoopTaskMsg();
	}
}
