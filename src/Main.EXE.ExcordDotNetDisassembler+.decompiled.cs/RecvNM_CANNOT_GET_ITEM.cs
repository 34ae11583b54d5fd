/*
 * Tells the player in the system chat why an item could not be obtained, using dictionary text
 * chosen by a one-byte reason.
 */
using System;
using UnityEngine;

public class RecvNM_CANNOT_GET_ITEM : NetMsg
{
    private Item item_temp;

    public RecvNM_CANNOT_GET_ITEM()
    {
        this.m_ID = (short)780;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_CANNOT_GET_ITEM();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        byte reason = NetMsg.UnFormatByte();
        // Only reasons 1 and 2 produce a chat line; other values add nothing.
        if (reason == 1)
        {
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(0x278f));
        }
        else if (reason == 2)
        {
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(0x2790));
        }
        NetMsg.EndUnFormat();
    }
}
