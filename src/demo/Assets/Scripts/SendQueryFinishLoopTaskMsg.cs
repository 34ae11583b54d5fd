/*
 * Formats a message whose body is the private finish byte, which this class never assigns, so it
 * keeps its default value of 0. Clone returns a new instance.
 */
using UnityEngine;

public class SendQueryFinishLoopTaskMsg : NetMsg
{
	private byte finish;

	public SendQueryFinishLoopTaskMsg()
	{
		this.m_ID = 809;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		base.FormatHead();
		FormatByte(this.finish);
		return EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendQueryFinishLoopTaskMsg();
	}
}
