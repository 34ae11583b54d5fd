using UnityEngine;

/// <summary>
/// Formats a message whose body is m_xiulianchangGuid as 64 bits followed by m_bossID as an int, in
/// that order. The caller sets both before formatting.
/// </summary>
public class SendNM_MH_ENTER_BOSSTOWER : NetMsg
{
    public long m_xiulianchangGuid;
    public int m_bossID;

    public SendNM_MH_ENTER_BOSSTOWER()
    {
        m_ID = 730;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_xiulianchangGuid);
        FormatInt(m_bossID);
        return EndFormat();
    }
}
