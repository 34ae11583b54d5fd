/*
 * Builds request 744, which upgrades an arm. It writes the header followed by the int m_iArmId,
 * and Clone returns a blank message.
 */
using UnityEngine;
using Games.GlobeDefine;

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
