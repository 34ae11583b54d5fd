/*
 * Formats a message of m_itemGuid as 64 bits, the m_index byte, m_jwGuid as 64 bits and m_paytype
 * as a 16-bit value, in exactly that order.
 */
using UnityEngine;

public class SendNM_SPC_INLAYITEM : NetMsg
{
    public long m_itemGuid;
    public byte m_index;
    public long m_jwGuid;
    public short m_paytype;
    public SendNM_SPC_INLAYITEM()
    {
        m_ID = 115;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_itemGuid);
        FormatByte(m_index);
        FormatInt64(m_jwGuid);
        FormatShort(m_paytype);
        return EndFormat();
    }
}
