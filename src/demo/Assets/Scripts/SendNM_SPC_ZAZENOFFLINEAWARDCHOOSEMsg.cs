/*
 * Formats a message whose single byte is RestTipManager.Get().m_Broad.m_RewardType, read when
 * FomatMsg runs.
 */
using UnityEngine;

public class SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg : NetMsg
{
	public SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg()
	{
		m_ID = 1034;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatByte((byte)RestTipManager.Get().m_Broad.m_RewardType);
		return EndFormat();
	}
}
