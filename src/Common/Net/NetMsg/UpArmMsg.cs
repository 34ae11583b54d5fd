using UnityEngine;
using Games.ActorInfo;
using Games.Events;
using Games.GlobeDefine;
using Games.Scene;
using Games.Search;
using Games.Item;
using LoginPhaseData;
using Games.GoldenHand;
using Games.Smith;

/// <客户端发送请求升级灵兵 744>
public class SendUpArmMsg : NetMsg
{
    /// <目标灵兵Id>
    public int m_iArmId;

    public SendUpArmMsg()
        : base()
    {
        m_ID = 744;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendUpArmMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(m_iArmId);
        return NetMsg.EndFormat();
    }
}
