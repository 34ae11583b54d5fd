using UnityEngine;

/// <summary>
/// Formats a message carrying the 64-bit id after the header. Clone returns a new instance with id
/// left at 0.
/// </summary>
public class SendNM_GET_MAIL_FIlES : NetMsg
{
	public long id;

	public SendNM_GET_MAIL_FIlES()
	{
		m_ID = 915;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_GET_MAIL_FIlES();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt64(id);
		return EndFormat();
	}
}
