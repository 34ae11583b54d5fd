/*
 * Applies a server item-slot update to the local player's bag lists, using list m_ItemList[bsIndx
 * - 1]. With a nonzero GUID and id, an Item is built according to the creation type. Any entry
 * with the same GUID and any item in the same slot are removed, equipment ids read extra
 * enhancement, affiliated and hole fields, and the new item is added. A zero GUID or id instead
 * removes the item at that slot. Both paths then broadcast a change for that bag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RecvNM_COMMON_PLAYER_ITEM : NetMsg
{
    /// <summary>
    /// Item being built for the current message; reassigned on each add.
    /// </summary>
    private Item item_temp;

    public RecvNM_COMMON_PLAYER_ITEM()
    {
        this.m_ID = (short)0x135;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_COMMON_PLAYER_ITEM();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        long newItemGuid = NetMsg.UnFormatInt64();
        int newItemID = NetMsg.UnFormatInt();
        string useLimitDate = NetMsg.UnFormatString();
        byte createType = NetMsg.UnFormatByte();
        short newItemCount = NetMsg.UnFormatShort();
        short bsIndx = NetMsg.UnFormatShort();
        short slotIndex = NetMsg.UnFormatShort();
        // A fourth short is read and ignored to keep the read position aligned with the fields
        // after it.
        NetMsg.UnFormatShort();
        // Bag index 1 and values of 0x1e or above leave the bag lists untouched.
        if ((bsIndx != 1) && (bsIndx < 0x1e))
        {
            // A GUID or id of 0 marks an emptied slot and sends control to the removal branch
            // below.
            if ((newItemGuid != 0L) && (newItemID != 0))
            {
                int index;
                ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[bsIndx - 1];
                if (createType == 1)
                {
                    this.item_temp = Item.initItemFromLction(newItemID, 0L);
                }
                else if (createType == 2)
                {
                    // Creation type 2 carries one extra int, which is read and skipped before the
                    // item is built.
                    NetMsg.UnFormatInt();
                    this.item_temp = Item.initItemMain(newItemID, 0);
                }
                else if (createType == 3)
                {
                    this.item_temp = Item.initJWFromLction(newItemID);
                }
                this.item_temp.attribute_normal.guid = newItemGuid;
                // An empty expiry string keeps whatever date the newly built item already has.
                if (!string.IsNullOrEmpty(useLimitDate))
                {
                    this.item_temp.m_ItemUsefulDate = useLimitDate;
                }
                if (bsIndx != 1)
                {
                    this.item_temp.index = (byte) slotIndex;
                }
                else
                {
                    this.item_temp.index = (byte) (slotIndex - 1);
                }
                this.item_temp.attribute_normal.count = newItemCount;
                // First drop any existing entry with the same GUID, so an item moved between slots
                // is not listed twice.
                if (list.Count != 0)
                {
                    index = 0;
                    while (index < list.Count)
                    {
                        if (((Item) list[index]).attribute_normal.guid == this.item_temp.attribute_normal.guid)
                        {
                            list.Remove(list[index]);
                            break;
                        }
                        index++;
                    }
                }
                // Ids above 0x989680 carry equipment data in this order: a short enhancement
                // level, a byte flag, one int per affiliated slot when the flag is 1, then one int
                // per hole.
                if (newItemID > 0x989680)
                {
                    // The number of hole ids read equals holeList.Count on the newly built item,
                    // so the sender must send exactly that many.
                    ArrayList holeList = this.item_temp.attribute_equ.holeList;
                    this.item_temp.attribute_equ.intensifyLevel = NetMsg.UnFormatShort();
                    int hasAffiliated = NetMsg.UnFormatByte();
                    if (hasAffiliated == 1)
                    {
                        index = 0;
                        while (index < this.item_temp.m_AffiliatedAtt.Length)
                        {
                            this.item_temp.m_AffiliatedAtt[index] = NetMsg.UnFormatInt();
                            index++;
                        }
                    }
                    if (holeList != null)
                    {
                        for (index = 0; index < holeList.Count; index++)
                        {
                            // Each hole entry is read out, given its id and stored back at the
                            // same position.
                            holeAttr attr = (holeAttr) holeList[index];
                            attr.id = NetMsg.UnFormatInt();
                            this.item_temp.attribute_equ.holeList[index] = attr;
                        }
                    }
                }
                // Then drop whatever item already occupies the target slot, so the new item
                // replaces it; at most one entry is removed.
                index = 0;
                while (index < list.Count)
                {
                    if (((Item) list[index]).index == this.item_temp.index)
                    {
                        list.Remove(list[index]);
                        break;
                    }
                    index++;
                }
                list.Add(this.item_temp);
                GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType) bsIndx);
                // Refreshes the training label when the added item is the one NewTrainManager
                // tracks.
                if (newItemID == NewTrainManager.Get().m_newtrainData.itemid)
                {
                    NewTrainManager.Get().UpdateDanLabel();
                }
            }
            else
            {
                int j;
                // Only the first item whose index equals the slot is removed; if none matches, the
                // list stays as it is.
                ArrayList list2 = GameMain.m_sGameMain.m_Me.m_ItemList[bsIndx - 1];
                if (bsIndx != 1)
                {
                    j = 0;
                    while (j < list2.Count)
                    {
                        if (((Item) list2[j]).index == slotIndex)
                        {
                            list2.Remove(list2[j]);
                            break;
                        }
                        j++;
                    }
                }
                // The bag change is broadcast even when nothing was removed.
                GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType) bsIndx);
            }
            NetMsg.EndUnFormat();
        }
    }
}
