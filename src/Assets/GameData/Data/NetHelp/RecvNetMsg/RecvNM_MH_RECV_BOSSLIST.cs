/*
 * Rebuilds the boss-tower item list from the server. On result 0 it clears the local player's item
 * list at slot 14 and reads a byte count of item ids. Each id is built through
 * Item.initBossTowerItem and given a slot index. It then shows the boss-tower board and sends a
 * board-change message.
 */
using UnityEngine;
using System.Collections;
using System;

// 收到BOSSTOWER里的boss列表
public class RecvNM_MH_RECV_BOSSLIST : NetMsg
{
    // 构造函数
    public RecvNM_MH_RECV_BOSSLIST()
    {
        m_ID = 739;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_MH_RECV_BOSSLIST();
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

            // The list is cleared in place, so any other holder of this ArrayList sees the new
            // contents.
            System.Collections.ArrayList m_userBagItem = GameMain.m_sGameMain.m_Me.m_ItemList[14];
            m_userBagItem.Clear();

            byte num = NetMsg.UnFormatByte();

            for (int i = 0; i < num; i++)
            {
                int itemId = NetMsg.UnFormatInt();
                Item item1 = Item.initBossTowerItem( itemId);
                // The index starts at itemType * 100 and is bumped once for each existing item
                // that matches it during a single scan. Example: a type-3 item starts at 300. If
                // the list already holds items at 300 and then 301, the scan raises it to 301 and
                // then to 302.
                item1.index = (int)item1.attribute_normal.itemType * 100;
                if (m_userBagItem.Count > 0)
                {
                    foreach (Item ite in m_userBagItem)
                    {
                        if (ite.index == item1.index )
                        {
                            item1.index++;
                            
                        }
                    }
                }
                m_userBagItem.Add(item1);
            }
            BossTowerManager.Get().Show(true);
            // the first list only loads the board, which asks for it again once loaded
            if (BossTowerManager.Get().mbd != null)
            {
                BossTowerManager.Get().mbd.setCruntSign(0);
            }
            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_BOSSTOWER);
        }
        EndUnFormat();
    }
}
