/*
 * Formats a message whose body after the header is the constant int 1. Clone returns a new
 * instance of the same type.
 */
using UnityEngine;

public class SendNM_SPC_SIGN_INMsg : NetMsg
{
	public SendNM_SPC_SIGN_INMsg()
	{
		m_ID = 962;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_SIGN_INMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(1);
		return EndFormat();
	}
}
