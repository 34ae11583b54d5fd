/*
 * Shows a card-draw reward. UnFomatMsg reads an error byte and, only when it is 0, the type, item
 * id, count and slot index. Execute then builds the item with that count, places it in the reward
 * board slot and enables the exit/restart button.
 */
using System;
using UnityEngine;

public class RecvNM_CARDAWARD : NetMsg
{
    private byte errcode;
    private byte index;
    private int id;
    private int count;
    private byte type;

    public RecvNM_CARDAWARD()
    {
        this.m_ID = (short)0x31b;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_CARDAWARD();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // On a nonzero error code the payload fields are not read and the reward board is left
        // unchanged.
        if (this.errcode == 0)
        {
            // The item is created with a count of 1, then overwritten with the received count.
            Item item = Item.GetItem(this.id, 1);
            item.attribute_normal.count = this.count;
            RewardManager.Get().m_RB.Setjiangli(item, this.index);
            RewardManager.Get().m_RB.SetExitRestartButtonState(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.errcode = NetMsg.UnFormatByte();
        if (this.errcode == 0)
        {
            this.type = NetMsg.UnFormatByte();
            this.id = NetMsg.UnFormatInt();
            this.count = NetMsg.UnFormatInt();
            this.index = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
        }
    }
}
