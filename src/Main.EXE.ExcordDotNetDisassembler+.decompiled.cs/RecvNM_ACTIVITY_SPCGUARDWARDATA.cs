/*
 * Updates the local player's own guard-war ranking row. It reads a rank and a score, combines them
 * with the player's GUID and name into a GuardWarHonourData, stores that on GuardWarManager and
 * refreshes the reward button.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_SPCGUARDWARDATA : NetMsg
{
    public RecvNM_ACTIVITY_SPCGUARDWARDATA()
    {
        this.m_ID = (short)0x45e;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_SPCGUARDWARDATA();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int ranking = NetMsg.UnFormatInt();
        // Score is read as a 32-bit int and widened to long for SetData.
        long score = NetMsg.UnFormatInt();
        GuardWarHonourData data = new GuardWarHonourData();
        data.SetData(ranking, GameMain.m_sGameMain.m_Me.GetGUID(), GameMain.m_sGameMain.m_Me.GetName(), score);
        GuardWarManager.Get().SetMyselfData(data);
        GuardWarManager.Get().ResetRewardButtonState();
        NetMsg.EndUnFormat();
    }
}
