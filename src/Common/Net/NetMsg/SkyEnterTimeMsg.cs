/*
 * Builds request 1006, which writes the header followed by the single byte field i.
 */
using System;

/// <查询剩余时间 1006>
public class SendSkyEnterTimeMsg : NetMsg
{
    public Byte i;
    public SendSkyEnterTimeMsg()
    {
        m_ID = 1006;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(i);
        return NetMsg.EndFormat();
    }
}
