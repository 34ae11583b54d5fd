/*
 * Asks to join a barracks. After the head it writes the role's 64-bit ID, then the barracks ID and
 * the recommend flag as single bytes.
 */
using System;

public class SendJoinBarracksMsg : NetMsg
{
	public Int64 m_i64RoleID;
	public byte		m_BarracksID;
	public byte		m_IsRecommend;


	public SendJoinBarracksMsg()
	{
		m_ID     = 773;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	public override NetMsg Clone()
	{
		return new SendJoinBarracksMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatInt64(m_i64RoleID);
		NetMsg.FormatByte(m_BarracksID);
		NetMsg.FormatByte(m_IsRecommend);

		return NetMsg.EndFormat();

	}
}
