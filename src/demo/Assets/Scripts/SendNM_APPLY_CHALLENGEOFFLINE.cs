using UnityEngine;

/// <summary>
/// Formats a message whose body after the header is m_PlayerGuid as one 64-bit value, which the
/// caller sets before formatting.
/// </summary>
public class SendNM_APPLY_CHALLENGEOFFLINE : NetMsg
{
    public long m_PlayerGuid;
    public SendNM_APPLY_CHALLENGEOFFLINE()
    {
        m_ID = 991;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_PlayerGuid);
        return EndFormat();
    }
}
