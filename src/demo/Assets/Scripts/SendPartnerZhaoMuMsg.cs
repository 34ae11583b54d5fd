/*
 * Formats a message whose body is the single int m_iParterID. Clone returns a new instance with it
 * left at 0.
 */
using UnityEngine;

public class SendPartnerZhaoMuMsg : NetMsg
{
	public int m_iParterID;

	public SendPartnerZhaoMuMsg()
	{
		m_ID = 874;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SendPartnerZhaoMuMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(m_iParterID);
		return EndFormat();
	}
}
