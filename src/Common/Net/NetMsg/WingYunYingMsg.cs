/*
 * Holds two requests with secret 123. Query 973 sends its private iErrorId byte, which nothing in
 * the class assigns, so it goes out as 0. Award 975 sends the int activity ID and then the byte
 * stage ID.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <运营奖励请求 973>
public class SendYunYingQueryStateMsg : NetMsg
{
    byte iErrorId;
    public SendYunYingQueryStateMsg()
        : base()
    {
        m_ID = 973;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();

        NetMsg.FormatByte(iErrorId);
        return NetMsg.EndFormat();
    }

}

/// <运营奖励领取 975>
public class SendYunYingAwardMsg : NetMsg
{
    public int iActivityId;
    /// <IOS评价阶段编号> 
    public byte iStageId;  
    public SendYunYingAwardMsg()
        : base()
    {
        m_ID = 975;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();

        // The int comes before the byte, so the payload reads as activity ID, then stage ID.
        NetMsg.FormatInt(iActivityId);
        NetMsg.FormatByte(iStageId);

        return NetMsg.EndFormat();
    }

}
