/*
 * Builds timer sync request 908, which writes the header followed by the Int64 m_GUID; Clone
 * yields an empty instance with the same ID and secret.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <定时同步 908>
public class SendSyncOnTimerMsg : NetMsg
{
    public long m_GUID;

    public SendSyncOnTimerMsg()
    {
        m_ID = 908;
        m_MsgLen = 0;
        m_Secret = 0x237;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt64(m_GUID);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new SendSyncOnTimerMsg();
    }

}
