/*
 * Handles the server's reply to a guard-war reward claim: it reads a one-byte result, disables the
 * honour panel's RewardButton whatever the outcome, and shows a floating text chosen by that
 * result.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARAWARDRES : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARAWARDRES()
    {
        this.m_ID = (short)0x45d;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARAWARDRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        byte result = NetMsg.UnFormatByte();
        // The button is turned off before the result is checked, so it stays disabled even when
        // the claim fails.
        MailBoxBoardManager.setButtonActive(GuardWarManager.Get().m_HonourPanel.transform.FindChild("RewardButton"), false);
        // Results 1 and 3 share one text; any value outside 0 to 3 shows nothing.
        if ((result == 1) || (result == 3))
        {
            ScreenFlowWordMgr.Get().Add(0x27bf);
        }
        else if (result == 2)
        {
            ScreenFlowWordMgr.Get().Add(0x28fd);
        }
        else if (result == 0)
        {
            ScreenFlowWordMgr.Get().Add(0x27c0);
        }
        NetMsg.EndUnFormat();
    }
}
