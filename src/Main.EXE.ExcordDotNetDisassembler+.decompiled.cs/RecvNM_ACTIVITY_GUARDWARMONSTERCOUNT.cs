/*
 * Shows the remaining guard-war monster count: it reads one int, switches the board to the scene
 * view, makes the scene tip visible and passes the count on.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARMONSTERCOUNT : NetMsg
{
    /// <summary>
    /// Last parsed count, written in UnFomatMsg.
    /// </summary>
    private int count;

    public RecvNM_ACTIVITY_GUARDWARMONSTERCOUNT()
    {
        this.m_ID = (short)0x45a;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARMONSTERCOUNT();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        this.DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.count = NetMsg.UnFormatInt();
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_SCENE;
        GuardWarSceneTipManager.Get().Show(true);
        GuardWarSceneTipManager.Get().SetSceneMonsterRemainNum(this.count);
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// No-op; Execute calls it after parsing, but the display has already been updated by then.
    /// </summary>
    public void DealMsg()
    {
    }
}
