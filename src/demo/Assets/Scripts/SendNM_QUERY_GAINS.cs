using UnityEngine;

/// <summary>
/// Formats a message whose body is m_xiulianchangGuid as 64 bits followed by the m_jiugonggeIndex
/// byte, both filled by the caller before formatting.
/// </summary>
public class SendNM_QUERY_GAINS : NetMsg
{
    public long m_xiulianchangGuid;
    public byte m_jiugonggeIndex;

    public SendNM_QUERY_GAINS()
    {
        m_ID = 726;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_xiulianchangGuid);
        FormatByte(m_jiugonggeIndex);
        return EndFormat();
    }
}
