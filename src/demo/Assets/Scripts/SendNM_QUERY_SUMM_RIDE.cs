using UnityEngine;

/// <summary>
/// Formats a message whose body is the single int rideindex, set by the caller.
/// </summary>
public class SendNM_QUERY_SUMM_RIDE : NetMsg
{
	public int rideindex;

	public SendNM_QUERY_SUMM_RIDE()
	{
		m_ID = 850;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(rideindex);
		return EndFormat();
	}
}
