/*
 * Requests and applies one general's equipment, message 893. The request sends the player guid and
 * the pet index. The reply repeats both and is followed by five equipment records. DealData finds
 * the arranged general whose "equipId" matches the pet index, replaces that general's equipment
 * list with the five items, refreshes the role panel if that general is selected, and updates the
 * model found by petguid.
 */
using System;
using System.Collections.Generic;
public class SeReNM_EQUIP_INFO : NetMsg
{
    public long playerguid;
    public short index;
    public short petindex;
    public long petguid;
    public SeReNM_EQUIP_INFO()
    {
        m_ID = 893;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_EQUIP_INFO();
    }
    //发送端组合信息
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // Only playerguid and petindex are written; index and petguid are not sent.
        NetMsg.FormatInt64(playerguid);
        NetMsg.FormatShort(petindex);
        return NetMsg.EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    //接收端组合信息
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        playerguid = NetMsg.UnFormatInt64();
        petindex = NetMsg.UnFormatShort();
        // DealData reads the five records from the open buffer, so it must run before EndUnFormat.
        DealData();
        NetMsg.EndUnFormat();
    }
    private void UpdateModelEquip()
    {
        ObjSoldiers obj = ObjManager.Get().GetObjByGUID(petguid) as ObjSoldiers;
        if (obj != null)
            obj.UpdateEuip();
    }
    private void DealData()
    {
        List<int> gIdList = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
        int gId = 0;
        Table gTable = TableManager.Get().GetTableFrom("general_main");
        // Checks only the first four arranged slots, so the list needs at least four entries. Zero
        // slots are skipped. If none matches, gId stays 0.
        for (int i = 0; i < 4; i++)
        {
            if (gIdList[i] != 0)
            {
                if ((short)Convert.ToInt32(gTable.GetIniData(gIdList[i].ToString(), "equipId")) == petindex)
                {
                    gId = gIdList[i];
                    break;
                }
            }
        }
        Dictionary<int, DataGeneral> dic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        if (dic.ContainsKey(gId))
        {
            dic[gId].m_EquipList.Clear();
        }
        int num = 0;
        // All five records are read even when no general matched, so the read position always ends
        // after the last record.
        for (int i = 0; i < 5; i++)
        {
            long guid = NetMsg.UnFormatInt64();
            int itemNum = NetMsg.UnFormatInt();
            short strenth = NetMsg.UnFormatShort();
            int lianhua = NetMsg.UnFormatInt();
            Item temp = Item.GetItem(itemNum, 0);
            if (temp != null && temp.attribute_normal.itemNumber != 0)
            {
                temp.attribute_normal.guid = guid;
                temp.attribute_equ.intensifyLevel = strenth;
                temp.attribute_equ.lianHuaProgressValue = lianhua;
                // num counts only valid items, so if slots 2 and 4 are empty the three valid items
                // get indexes 0, 1 and 2.
                temp.index = num; num++;
            }
            if (dic.ContainsKey(gId))
            {
                // Each of the five results is added to the matched general's list, including null
                // ones.
                dic[gId].m_EquipList.Add(temp);
            }
        }
        if (RoleManager.Get().m_Broad != null &&
            RoleManager.Get().m_Broad.m_iCurSelRoleId == gId)
        {
            RoleManager.Get().m_Broad.SetSelectData(gId, false);
        }
        UpdateModelEquip();
    }
}
