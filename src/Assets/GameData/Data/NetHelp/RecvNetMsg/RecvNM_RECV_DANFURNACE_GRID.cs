/*
 * Rebuilds all eight furnace slots from the server's list. On result 0 it first removes every item
 * with index below 100 from the player's item list at slot 13. Then, for each slot within the sent
 * count, it reads a cooldown and an item id, adds the built item back and sets the slot's state.
 * Afterwards, whatever the result, it shows the furnace board, resets its sign, reloads its item
 * list and sends a board-change message.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


//全部八卦丹炉列表
public class RecvNM_RECV_DANFURNACE_GRID : NetMsg
{

    public RecvNM_RECV_DANFURNACE_GRID()
    {
        m_ID = 721;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_DANFURNACE_GRID();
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
           
            byte count = NetMsg.UnFormatByte();
            BagualuBroad m_ba = BagItemMsg.bagualuForMsg.GetComponent<BagualuBroad>();
          
            System.Collections.ArrayList m_userBagItem = GameMain.m_sGameMain.m_Me.m_ItemList[13];

            //两段法
            System.Collections.ArrayList tempBagItem = new System.Collections.ArrayList();
            // Matching items are gathered first and removed in a second loop. Removing from an
            // ArrayList while foreach walks it throws InvalidOperationException. Items with index
            // 100 or more are kept.
            foreach (Item temp in m_userBagItem)
            {
                //卦或者丹
                if (temp.index < 100)
                {
                    tempBagItem.Add(temp);
                }
            }
            foreach (Item temp in tempBagItem)
            {
                m_userBagItem.Remove(temp);
            }
            tempBagItem.Clear();
	
	 
            // Slots within count read an int cooldown and then a short item id; later slots read
            // nothing and get stata1. Example: count 3 fills slots 0 to 2 from the wire and marks
            // slots 3 to 7 as stata1.
            for (int i = 0; i < 8; i++)
            {
                dangeBroad dang = m_ba.m_dangeList[i].GetComponent<dangeBroad>();
                if (i < count)
                {
                    int cd = NetMsg.UnFormatInt();
                    short itemId = NetMsg.UnFormatShort();
                    Item temp = null;
                    if (itemId != 0)
                    {
                        temp = Item.initBagualuItem(itemId);
                        // The index is set to the item id, so items whose id is below 100 are
                        // removed again at the start of the next full list.
                        temp.index = itemId;
                        m_userBagItem.Add(temp);
                        // A cooldown of 0 gives stata4. Otherwise the slot gets stata3, with the
                        // cooldown divided by 1000 using integer division, so 4500 becomes 4.
                        if (cd == 0)
                        {
                            dang.m_bb.bs[dang.index] = bagualuStata.stata4;
                            dang.ChangeStata(bagualuStata.stata4);
                        }
                        else
                        {
                            dang.cd = cd / 1000;
                            dang.m_bb.bs[dang.index] = bagualuStata.stata3;
                            dang.ChangeStata(bagualuStata.stata3);
                        }

                        dang.dange.Refresh(temp);
                    }
                    else
                    {
                     
                        // An item id of 0 gives stata2 with no item added and the slot's display
                        // not refreshed.
                        dang.m_bb.bs[dang.index] = bagualuStata.stata2;
                        dang.ChangeStata(bagualuStata.stata2);
                    }

                }
                else
                {
                    
                    dang.m_bb.bs[dang.index] = bagualuStata.stata1;
                    dang.ChangeStata(bagualuStata.stata1);
                }


            }


        }
        // These steps also run for a nonzero result, when no slot has changed.
        BagualuManager.Get().Show(true);
        BagualuManager.Get().mbd.setCruntSign(0);
        BagualuManager.Get().mbd.initItemList();
        GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_BAGUALU);
       
        EndUnFormat();

    }
}
