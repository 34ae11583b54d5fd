using UnityEngine;

/// <summary>
/// Formats a message whose body after the header is the single 64-bit value m_xiulianchangGuid, set
/// by the caller.
/// </summary>
public class SendNM_QUERY_DANFURNACE_GRID : NetMsg
{
    public long m_xiulianchangGuid;

    public SendNM_QUERY_DANFURNACE_GRID()
    {
        m_ID = 720;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_xiulianchangGuid);
        return EndFormat();
    }
}
