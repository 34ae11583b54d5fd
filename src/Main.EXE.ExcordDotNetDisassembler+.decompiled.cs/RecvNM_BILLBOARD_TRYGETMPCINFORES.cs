/*
 * Handles the reply to a request for another player's info from the honour billboard. UnFomatMsg
 * stores the result byte. DealMsg opens the detail view on 0 or shows a floating text on 1.
 */
using System;
using UnityEngine;

public class RecvNM_BILLBOARD_TRYGETMPCINFORESMsg : NetMsg
{
    private byte i1Res;

    public RecvNM_BILLBOARD_TRYGETMPCINFORESMsg()
    {
        this.m_ID = (short)960;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_BILLBOARD_TRYGETMPCINFORESMsg();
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
        this.i1Res = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    public void DealMsg()
    {
        // Any result other than 0 or 1 is silently ignored, so no view opens and no text appears.
        if (this.i1Res == 0)
        {
            HonourManager.Get().m_HonourBroad.ShowOtherPlayerDetail();
        }
        else if (this.i1Res == 1)
        {
            ScreenFlowWordMgr.Get().Add(0x278e);
        }
    }
}
