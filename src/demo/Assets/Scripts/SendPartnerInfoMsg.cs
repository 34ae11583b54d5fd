/*
 * Formats a message of the m_type byte followed by the m_iPartnerId int. m_Secret is 111 here, and
 * Clone returns an instance with both fields unset.
 */
using UnityEngine;

public class SendPartnerInfoMsg : NetMsg
{
    public byte m_type;
	public int m_iPartnerId;

	public SendPartnerInfoMsg()
	{
		m_ID = 883;
		m_MsgLen = 0;
		m_Secret = 111;
	}

	public override NetMsg Clone()
	{
		return new SendPartnerInfoMsg();
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
        FormatByte(m_type);
		FormatInt(m_iPartnerId);
		return EndFormat();
	}
}
