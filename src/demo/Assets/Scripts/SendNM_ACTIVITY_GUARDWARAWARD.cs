using UnityEngine;

/// <summary>
/// Formats a message whose body is the single constant byte 1; callers set no fields.
/// </summary>
public class SendNM_ACTIVITY_GUARDWARAWARD : NetMsg
{
	public SendNM_ACTIVITY_GUARDWARAWARD()
	{
		m_ID = 1116;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte(1);
		return EndFormat();
	}
}
