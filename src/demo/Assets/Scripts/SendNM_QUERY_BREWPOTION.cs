using UnityEngine;

/// <summary>
/// Formats a message whose body is m_xiulianchangGuid as 64 bits, then the m_jiugonggeIndex byte,
/// then m_itemID as a 16-bit value, written in exactly that order.
/// </summary>
public class SendNM_QUERY_BREWPOTION : NetMsg
{
    public long m_xiulianchangGuid;
    public byte m_jiugonggeIndex;
    public short m_itemID;

    public SendNM_QUERY_BREWPOTION()
    {
        m_ID = 724;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_xiulianchangGuid);
        FormatByte(m_jiugonggeIndex);
        FormatShort(m_itemID);
        return EndFormat();
    }
}
