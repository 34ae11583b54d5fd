/*
 * Builds request 799 for another player's buff list, which carries only the Int64 m_i64GUID after
 * the header; Clone returns an empty copy of the message type.
 */
using System;

/// <知道请求快捷栏BUFF 799>
public class SendSeeOtherBuffListMsg : NetMsg
{
    public Int64 m_i64GUID;
    public SendSeeOtherBuffListMsg()
    {
        m_ID = 799;
        m_MsgLen = 0;
        m_Secret = 111;
    }
    public override NetMsg Clone()
    {
        return new SendSeeOtherBuffListMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt64(m_i64GUID);
        return NetMsg.EndFormat();
    }
}
