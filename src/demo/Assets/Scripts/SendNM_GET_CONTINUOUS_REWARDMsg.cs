using UnityEngine;

/// <summary>
/// Formats a message whose body after the header is the constant int 1. Clone returns a new
/// instance of the same type.
/// </summary>
public class SendNM_GET_CONTINUOUS_REWARDMsg : NetMsg
{
	public SendNM_GET_CONTINUOUS_REWARDMsg()
	{
		m_ID = 964;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_GET_CONTINUOUS_REWARDMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(1);
		return EndFormat();
	}
}
