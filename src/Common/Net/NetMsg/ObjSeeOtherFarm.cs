/*
 * Builds request 894 from a player GUID: FomatMsg writes the shared header and then the Int64
 * m_guid between BeginFormat and EndFormat, and Clone returns a fresh empty instance.
 */
using System;
using Games.GlobeDefine;

/// <客户端请求看其他玩家的详细  894>
public class SendSeeOtherMsg : NetMsg
{
    public Int64 m_guid;
    public byte m_IsAthleticScene;    
    public SendSeeOtherMsg()
    {
        m_ID = 894;
        m_MsgLen = 0;
        m_Secret = 111;
    }
    public override NetMsg Clone()
    {
        return new SendSeeOtherMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt64(m_guid);

        return NetMsg.EndFormat();
    }
}
