using UnityEngine;
using Games.ActorInfo;
using Games.GlobeDefine;
using Games.Effect;
using Games.Events;
using Games.Scene;
using Games.Search;
using Games.Logic;
using Games.Global;
using Games.Item;
using Games.Scene.Collet;
using Games.UI.WindowUI;
using DataCenter;

/// <拒绝今日挑战 926>
public class SendRejectTodayChallengeMsg : NetMsg
{
    public long m_Guid;

    public SendRejectTodayChallengeMsg()
    {
        m_ID = 926;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendRejectTodayChallengeMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt64(m_Guid);
        return NetMsg.EndFormat();
    }
}
