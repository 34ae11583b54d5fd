/*
 * Applies a guard-war instance state update: it reads a state byte and a seconds count, switches
 * the guard-war board to the scene view, makes the scene tip visible and sets its countdown.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARINSTANCESTATE : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARINSTANCESTATE()
    {
        this.m_ID = (short)0x459;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARINSTANCESTATE();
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
        BP_INSTANCE_STATE bp_instance_state = (BP_INSTANCE_STATE) NetMsg.UnFormatByte();
        int displaySec = NetMsg.UnFormatInt();
        GuardWarManager.Get().m_BroadType = GuardWarBroadType.GUARD_SCENE;
        GuardWarSceneTipManager.Get().Show(true);
        // Only READY shows the received seconds; for example READY with 90 shows 90, while any
        // other state with 90 shows 0.
        if (bp_instance_state == BP_INSTANCE_STATE.INSTANCESTATE_READY)
        {
            GuardWarSceneTipManager.Get().SetSceneRemainTime(displaySec);
        }
        else
        {
            GuardWarSceneTipManager.Get().SetSceneRemainTime(0);
        }
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Empty; all the work is done while parsing in UnFomatMsg.
    /// </summary>
    public void DealMsg()
    {
    }
}
