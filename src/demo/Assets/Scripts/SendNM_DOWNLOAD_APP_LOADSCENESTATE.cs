using UnityEngine;

/// <summary>
/// Formats a message whose body is roleid as 64 bits and then the isCompleted byte, the reverse of
/// their declaration order. Clone returns a new instance without copying either field.
/// </summary>
public class SendNM_DOWNLOAD_APP_LOADSCENESTATE : NetMsg
{
	public byte isCompleted;
	public long roleid;

	public SendNM_DOWNLOAD_APP_LOADSCENESTATE()
	{
		m_ID = 1085;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_DOWNLOAD_APP_LOADSCENESTATE();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt64(roleid);
		FormatByte(isCompleted);
		return EndFormat();
	}
}
