/*
 * Builds request 1002, which writes the header followed by the single byte field i.
 */
using System;

/// <进入仙宫 1002>
public class SendSkyEnterMsg : NetMsg
{
    public Byte i;
    public SendSkyEnterMsg()
    {
        m_ID = 1002;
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
