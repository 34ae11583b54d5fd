/*
 * Syncs an object's worn equipment and wing from the server. It looks the object up by GUID, or
 * creates and initialises a new ObjOther, then clears slot list 0 and rebuilds it from five fixed
 * entries before reading wing data. When the object is the local player it broadcasts WHERE_EQUIP
 * and calls ChangeModelTextureState(false). When its data is initialised it refreshes the name and
 * equipment and mirrors them onto its FenShen.
 */
using UnityEngine;

public class RecvNM_SPC_CHANGE : NetMsg
{
    PlayerEquMSG m_PEMForMsg;
    public RecvNM_SPC_CHANGE()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_CHANGE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_CHANGE();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        long iGUId = UnFormatInt64();
        ObjOther tmpobj = ObjManager.Get().GetObjByGUID(iGUId) as ObjOther;
        // The as-cast yields null both for an unknown GUID and for an object that is not an
        // ObjOther, and either case creates a new ObjOther.
        if (tmpobj == null)
        {
            tmpobj = new ObjOther();
            tmpobj.m_PlayerData.m_GUID = iGUId;
            tmpobj.Init();
        }
        tmpobj.m_ItemList[0].Clear();
        int i4refineLevel = 0;
        // Exactly five entries are read even when slots are empty, keeping the stream aligned. An
        // entry with itemID 0 is skipped, and item.index keeps the loop position, so the list can
        // have gaps in index.
        for (int i = 0; i < 5; i++)
        {
            m_PEMForMsg.guid = UnFormatInt64();
            m_PEMForMsg.itemID = UnFormatInt();
            m_PEMForMsg.intiLvl = UnFormatShort();
            i4refineLevel = UnFormatInt();
            if (m_PEMForMsg.itemID == 0) continue;
            Item item = Item.initItemFromLction(m_PEMForMsg.itemID, 0);
            item.index = i;
            item.attribute_normal.guid = m_PEMForMsg.guid;
            item.attribute_equ.intensifyLevel = m_PEMForMsg.intiLvl;
            item.attribute_equ.lianHuaProgressValue = i4refineLevel;
            tmpobj.m_ItemList[0].Add(item);
        }
        
        //同步翅膀信息
        UnFormatInt64();//翅膀GUID
        // The GUID before this read and the int after the wing level are read only to advance past
        // them.
        tmpobj.m_iWingId = UnFormatInt();
        tmpobj.m_iWingLv = UnFormatShort();

        //强化等级
        UnFormatInt();

        if(tmpobj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameMain.GetMe().SendBroadChangeMSG(eBroadType.WHERE_EQUIP);
            //修改头衔面板神兵特效
            AthleticsHonourManager.Get().ChangeModelTextureState(false);
        }
        if (tmpobj.m_bDataInited)
        {
            tmpobj.CreateName();
            tmpobj.UpdateEuip();
            if (tmpobj.m_FenShen != null)
            {
                // The FenShen is given the same list reference rather than a copy, so it sees the
                // rebuilt equipment.
                tmpobj.m_FenShen.m_ItemList = tmpobj.m_ItemList;
                tmpobj.m_FenShen.m_iWingId = tmpobj.m_iWingId;
                tmpobj.m_FenShen.UpdateEuip();
            }
        }

        EndUnFormat();
    }
}
