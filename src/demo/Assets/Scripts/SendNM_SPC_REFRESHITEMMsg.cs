/*
 * Formats a message of m_itemGuid as 64 bits, then m_index widened from a byte to a 16-bit value,
 * then m_jwGuid as 64 bits.
 */
using UnityEngine;

public class SendNM_SPC_REFRESHITEM : NetMsg
{
    public long m_itemGuid;
    public byte m_index;
    public long m_jwGuid;
    public short m_paytype;
    public SendNM_SPC_REFRESHITEM()
    {
        m_ID = 117;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_itemGuid);
        FormatShort(m_index);
        FormatInt64(m_jwGuid);
        return EndFormat();
    }
}
