/*
 * Builds request 896, which writes the header, then the Int64 m_MasterGUID and then the int
 * m_iParterID, in that order. Clone returns a blank instance that the caller fills before
 * formatting.
 */
using System;
using Games.GlobeDefine;

/// <请求获得别人详细信息 896>
public class SendSeeOtherDetailMsg : NetMsg
{
    public Int64 m_MasterGUID;
    public int m_iParterID;
    public SendSeeOtherDetailMsg()
    {
        m_ID = 896;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendSeeOtherDetailMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();

        NetMsg.FormatInt64(m_MasterGUID);
        NetMsg.FormatInt(m_iParterID);

        return NetMsg.EndFormat();
    }
}
