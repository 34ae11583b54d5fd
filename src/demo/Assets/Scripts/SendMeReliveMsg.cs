/*
 * Defines two outgoing message types. SendRandomBarracksMsg writes a 64-bit role ID after the
 * header. SendMeReliveMsg writes two bytes, m_type and then m_Cost. Each Clone returns a new
 * instance with its fields at their defaults.
 */
using UnityEngine;

public class SendRandomBarracksMsg : NetMsg
{
	public long m_i64RoleID = 0;

	public SendRandomBarracksMsg()
	{
		m_ID = 775;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendRandomBarracksMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt64(m_i64RoleID);
		return EndFormat();
	}
}

public class SendMeReliveMsg : NetMsg
{
	public byte m_type;
	public byte m_Cost;

	public SendMeReliveMsg()
	{
		m_ID = 790;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendMeReliveMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		// The write order sets the body layout, m_type then m_Cost, so swapping these lines
		// changes the bytes produced.
		FormatByte(m_type);
		FormatByte(m_Cost);
		return EndFormat();
	}
}
