/*
 * Formats a message of m_playerGuid and m_itemGuid as 64-bit values, with m_wheretype placed
 * between them and m_splitNumber after them as 16-bit values.
 */
using UnityEngine;

public class SendNM_SPLIT_ITEM : NetMsg
{
    public long m_playerGuid;
    public short m_wheretype;
    public long m_itemGuid;
    public short m_splitNumber;
    public SendNM_SPLIT_ITEM()
    {
        m_ID = 198;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_playerGuid);
        FormatShort(m_wheretype);
        FormatInt64(m_itemGuid);
        FormatShort(m_splitNumber);
        return EndFormat();
    }
}
