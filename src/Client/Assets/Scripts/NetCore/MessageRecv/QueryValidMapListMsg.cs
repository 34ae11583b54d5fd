/*
 * Outgoing request that carries only m_AreaType, as a 4-byte int, after the header. Clone returns
 * a new instance with m_AreaType at 0.
 */
using UnityEngine;

public class QueryValidMapListMsg : NetMsg
{
    public int m_AreaType;
    
    public QueryValidMapListMsg()
    {
        this.m_ID = 778;
        this.m_MsgLen = 0;
        this.m_Secret = 199;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt(m_AreaType);
        return EndFormat();
    }

    //克隆消息包
    public override NetMsg Clone()
    {
        return new QueryValidMapListMsg();
    }
   
}
