/*
 * Formats a message of two 64-bit values, m_PlayerGuid followed by m_ItemGuid. The caller sets
 * both before FomatMsg runs.
 */
using UnityEngine;

public class SendNM_USE_ITEM : NetMsg
{
    public long m_PlayerGuid;
    public long m_ItemGuid;

    public SendNM_USE_ITEM()
    {
        m_ID = 183;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_PlayerGuid);
        FormatInt64(m_ItemGuid);
        return EndFormat();
    }
}
