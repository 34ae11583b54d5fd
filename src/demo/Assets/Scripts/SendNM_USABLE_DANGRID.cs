/*
 * Formats a message whose body after the header is the single 64-bit value m_xiulianchangGuid, set
 * by the caller.
 */
using UnityEngine;

public class SendNM_USABLE_DANGRID : NetMsg
{
    public long m_xiulianchangGuid;
    public SendNM_USABLE_DANGRID()
    {
        m_ID = 722;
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
