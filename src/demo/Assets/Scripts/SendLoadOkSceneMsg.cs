/*
 * Formats a NetMsg whose body after the header is m_i64RoleID as one 64-bit value. Clone returns a
 * new instance with the role ID left at 0.
 */
using UnityEngine;

public class SendLoadOkSceneMsg : NetMsg
{
	public long m_i64RoleID = 0;

	public SendLoadOkSceneMsg()
	{
		m_ID = 771;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendLoadOkSceneMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt64(m_i64RoleID);
		return EndFormat();
	}
}
