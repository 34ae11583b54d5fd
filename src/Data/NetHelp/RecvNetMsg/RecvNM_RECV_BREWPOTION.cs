/*
 * Fills one furnace slot after the player brews a potion. On result 0 it reads the slot index, a
 * cooldown and an item id. When the id is nonzero it adds a new furnace item to item list 13 and
 * sets that slot to stata3 with the cooldown and the item shown.
 */
using UnityEngine;
using System.Collections;
using System;


//用户使用汤药
public class RecvNM_RECV_BREWPOTION : NetMsg
{

    public RecvNM_RECV_BREWPOTION()
    {
        m_ID = 725;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_BREWPOTION();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();


        byte result = NetMsg.UnFormatByte();

        if (result == 0)
        {
            byte aindex = NetMsg.UnFormatByte();
            int cd = NetMsg.UnFormatInt();
            short itemId = NetMsg.UnFormatShort();
            // An item id of 0 consumes the fields but changes nothing.
            if (itemId != 0)
            {
                System.Collections.ArrayList m_userBagItemTemp = GameMain.m_sGameMain.m_Me.m_ItemList[13];
              
                Item temp = Item.initBagualuItem(itemId);
                // Here the item index is the slot number, whereas the full-grid message sets it to
                // the item id.
                temp.index = aindex;
                m_userBagItemTemp.Add(temp);

                BagualuBroad m_ba = BagItemMsg.bagualuForMsg.GetComponent<BagualuBroad>();

                dangeBroad dang = m_ba.m_dangeList[aindex].GetComponent<dangeBroad>();
                // The cooldown is stored as received, while the full-grid message divides it by
                // 1000 before storing it.
                dang.cd = cd;
                dang.m_bb.bs[dang.index] = bagualuStata.stata3;
                dang.ChangeStata(bagualuStata.stata3);
                dang.dange.Refresh(temp);
             
            }
        }
        EndUnFormat();

    }
}
