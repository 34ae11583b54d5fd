/*
 * Formats a message carrying GameMain.m_sGameMain.m_Me's GUID, read when FomatMsg runs, so m_Me
 * must already exist.
 */
using UnityEngine;

public class SendNM_QUERY_WISH : NetMsg
{
    public SendNM_QUERY_WISH()
    {
        m_ID = 718;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(GameMain.m_sGameMain.m_Me.GetGUID());
        return EndFormat();
    }
}
