/*
 * Updates the guard-war scene's damage figure with a score read as a 32-bit int and widened to
 * long.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARSCORECHANGE : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARSCORECHANGE()
    {
        this.m_ID = (short)0x45b;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARSCORECHANGE();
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
        // The wire field is four bytes, so values beyond int range cannot arrive here despite the
        // long local.
        long score = NetMsg.UnFormatInt();
        GuardWarSceneTipManager.Get().SetSceneHurtNum(score);
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Empty; the display update already happens while parsing.
    /// </summary>
    public void DealMsg()
    {
    }
}
