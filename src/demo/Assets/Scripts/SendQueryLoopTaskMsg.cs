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
		base.BeginFormat();
		base.FormatHead();
		base.FormatByte(this.refresh);
		return base.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendQueryLoopTaskMsg();
	}
}
