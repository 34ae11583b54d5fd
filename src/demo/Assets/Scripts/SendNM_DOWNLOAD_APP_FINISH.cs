using UnityEngine;

/// <summary>
/// Formats a message whose body is the constant byte 1. The class has no fields, so Clone just
/// returns a new instance.
/// </summary>
public class SendNM_DOWNLOAD_APP_FINISH : NetMsg
{
	public SendNM_DOWNLOAD_APP_FINISH()
	{
		m_ID = 1073;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendNM_DOWNLOAD_APP_FINISH();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte(1);
		return EndFormat();
	}
}
