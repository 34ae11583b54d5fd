using UnityEngine;

/// <summary>
/// Formats a message whose body is m_xiulianchangGuid as one 64-bit value, written right after the
/// header and set by the caller.
/// </summary>
public class SendNM_MH_INC_CHALLENGE : NetMsg
{
    public long m_xiulianchangGuid;

    public SendNM_MH_INC_CHALLENGE()
    {
        m_ID = 734;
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
