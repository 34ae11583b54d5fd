/*
 * Builds request 926, which carries only the Int64 m_Guid after the shared header. FomatMsg
 * brackets the header and the value with BeginFormat and EndFormat, whose returned bytes are the
 * message.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <拒绝今日挑战 926>
public class SendRejectTodayChallengeMsg : NetMsg
{
    public long m_Guid;

    public SendRejectTodayChallengeMsg()
    {
        m_ID = 926;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendRejectTodayChallengeMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt64(m_Guid);
        return NetMsg.EndFormat();
    }
}
