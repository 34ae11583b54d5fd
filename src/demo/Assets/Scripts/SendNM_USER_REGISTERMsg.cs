/*
 * Formats a message whose body is three strings written in order: username, pw, then mail. All
 * three are set by the caller.
 */
using UnityEngine;

public class SendNM_USER_REGISTER : NetMsg
{
	public string username;

	public string pw;

	public string mail;

	public SendNM_USER_REGISTER()
	{
		m_ID = 865;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatString(username);
		FormatString(pw);
		FormatString(mail);
		return EndFormat();
	}
}
