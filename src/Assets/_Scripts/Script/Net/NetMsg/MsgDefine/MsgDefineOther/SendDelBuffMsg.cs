/*
 * Asks to remove a buff. After the head it writes the muster's 64-bit GUID, then the buff ID as an
 * int.
 */
using System;

public class SendDelBuffMsg : NetMsg
{
    public Int64 m_MusterGUID;
    public int    m_buffID;


    public SendDelBuffMsg()
    {
        m_ID     = 788;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendDelBuffMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(m_MusterGUID);
        NetMsg.FormatInt(m_buffID);
        return NetMsg.EndFormat();
    }
}
