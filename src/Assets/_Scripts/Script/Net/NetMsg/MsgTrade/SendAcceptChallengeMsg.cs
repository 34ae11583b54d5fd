/*
 * Answers a challenge. After the head it writes m_type as a byte, the 64-bit m_Guid, then m_Res as
 * a byte, in that order.
 */
using System;

public class SendAcceptChallengeMsg : NetMsg
{
    public byte m_type;               //0 接受 1 拒绝
    public Int64 m_Guid;
    public byte m_Res;


    public SendAcceptChallengeMsg()
    {
        m_ID = 923;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendAcceptChallengeMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(m_type);
        NetMsg.FormatInt64(m_Guid);
        NetMsg.FormatByte(m_Res);
        return NetMsg.EndFormat();
    }
}
