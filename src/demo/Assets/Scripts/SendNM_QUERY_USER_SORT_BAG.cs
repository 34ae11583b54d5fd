using UnityEngine;

/// <summary>
/// Formats a message whose body is m_playerGuid as 64 bits followed by m_bagType as a 16-bit value,
/// in that order.
/// </summary>
public class SendNM_QUERY_USER_SORT_BAG : NetMsg
{
    public long m_playerGuid;
    public short m_bagType;

    public SendNM_QUERY_USER_SORT_BAG()
    {
        m_ID = 44;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_playerGuid);
        FormatShort(m_bagType);
        return EndFormat();
    }
}
