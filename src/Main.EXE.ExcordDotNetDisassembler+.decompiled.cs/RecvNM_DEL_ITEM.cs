/*
 * Removes an item from the local player's bags after a server delete. It reads a result byte, the
 * item GUID and, when bytes remain, a bag index. With result 0 it removes the item from that bag,
 * or searches every bag when no index was sent. Removing an equipment item also drops its
 * FaBaoManager entry and clears m_bIsHuFa on each partner it protected, and the FaBao data and
 * compose view are refreshed afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecvNM_DEL_ITEM : NetMsg
{
    public RecvNM_DEL_ITEM()
    {
        this.m_ID = (short)0xb2;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_DEL_ITEM();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        byte result = 0xff;
        result = NetMsg.UnFormatByte();
        long itemGuid = NetMsg.UnFormatInt64();
        short bsIndx = -1;
        // The bag index is optional and is read only when at least two bytes remain. With a buffer
        // length of 20, index 18 reads it, while index 19 leaves it at -1 so every bag is
        // searched.
        if (NetMsg.ms_BuffIndex < (NetMsg.ms_Buff.Length - 1))
        {
            bsIndx = NetMsg.UnFormatShort();
        }
        // Any nonzero result leaves the bags unchanged.
        if (result == 0)
        {
            if (bsIndx == -1)
            {
                // The inner break only leaves the bag where the item was found, so later bags are
                // still scanned.
                foreach (ArrayList list in GameMain.m_sGameMain.m_Me.m_ItemList)
                {
                    foreach (Item item in list)
                    {
                        if (item.attribute_normal.guid == itemGuid)
                        {
                            list.Remove(item);
                            if (item.attribute_normal.itemNumber == NewTrainManager.Get().m_newtrainData.itemid)
                            {
                                NewTrainManager.Get().UpdateDanLabel();
                            }
                            // In the search-all path the change is broadcast as WHERE_CARRY,
                            // whichever bag held the item.
                            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_CARRY);
                            if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
                            {
                                foreach (ItemFaBaoShow show in FaBaoManager.Get().m_FaBaoList)
                                {
                                    if (show.m_guid == itemGuid)
                                    {
                                        // Each FaBao entry has four protect-partner slots; 0 means
                                        // empty, and any other value is looked up in m_GeneralDic.
                                        for (int i = 0; i < 4; i++)
                                        {
                                            if (show.m_ProtectPartnerID[i] != 0)
                                            {
                                                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[show.m_ProtectPartnerID[i]].m_bIsHuFa = 0;
                                            }
                                        }
                                        // Only the first matching FaBao entry is removed before
                                        // the loop stops.
                                        FaBaoManager.Get().m_FaBaoList.Remove(show);
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                // With a bag index, only list bsIndx - 1 is searched, so bag index 2 searches
                // m_ItemList[1].
                foreach (Item item2 in GameMain.m_sGameMain.m_Me.m_ItemList[bsIndx - 1])
                {
                    if (item2.attribute_normal.guid == itemGuid)
                    {
                        ArrayList list2 = GameMain.m_sGameMain.m_Me.m_ItemList[bsIndx - 1];
                        // A bag holding just this item is cleared outright; otherwise only this
                        // item is removed.
                        if (list2.Count == 1)
                        {
                            list2.Clear();
                        }
                        else
                        {
                            list2.Remove(item2);
                        }
                        if (item2.attribute_normal.itemNumber == NewTrainManager.Get().m_newtrainData.itemid)
                        {
                            NewTrainManager.Get().UpdateDanLabel();
                        }
                        // Here the broadcast uses the bag index from the message rather than
                        // WHERE_CARRY.
                        GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType) bsIndx);
                        if (item2.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
                        {
                            foreach (ItemFaBaoShow show2 in FaBaoManager.Get().m_FaBaoList)
                            {
                                if (show2.m_guid == itemGuid)
                                {
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (show2.m_ProtectPartnerID[j] != 0)
                                        {
                                            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[show2.m_ProtectPartnerID[j]].m_bIsHuFa = 0;
                                        }
                                    }
                                    FaBaoManager.Get().m_FaBaoList.Remove(show2);
                                    break;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            // Runs for every successful delete, even when no item matched, but only if the FaBao
            // board exists; the compose panel is reset only while it is active.
            if (FaBaoManager.Get().m_Broad != null)
            {
                FaBaoManager.Get().IntegrationData();
                if (FaBaoManager.Get().m_Broad.m_FaBaoCompose.active)
                {
                    FaBaoManager.Get().m_Broad.ResetCompose();
                }
            }
        }
        NetMsg.EndUnFormat();
    }
}
