using UnityEngine;

/// <summary>
/// Formats a message whose body is the single constant byte 1, with no caller-set fields.
/// </summary>
public class SendNM_GRADEAWARD : NetMsg
{
	public SendNM_GRADEAWARD()
	{
		m_ID = 798;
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
