/*
 * Sends a request of the given type to another player: the type byte, the target's 64-bit GUID and
 * the name string, in that order after the head.
 */
using System;

public class SendApplyChallengeMsg : NetMsg
{
    public byte type;    //0 挑战   1 分享
    public Int64 m_guid;
    public string m_Name;

    public SendApplyChallengeMsg()
    {
        m_ID = 918;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendApplyChallengeMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(type);
        NetMsg.FormatInt64(m_guid);
        NetMsg.FormatString(m_Name);
        return NetMsg.EndFormat();
    }
}
