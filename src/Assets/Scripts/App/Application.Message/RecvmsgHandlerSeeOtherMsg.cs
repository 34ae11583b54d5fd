/*
 * Receive handlers support viewing another player. The detail handler decodes one general, either
 * the player's own role or a partner, including equipment, and shows it through RoleOtherManager.
 * The troop handler fills RoleOtherManager's list with the master GUID, four partner ids and a
 * team power, then opens the view. Both view parsers stop early on ERROR_CANTSELL, which Execute
 * turns into floating text. The share handler rebuilds an equipment item from its id, guid,
 * enhancement level and three socket ids and appends it to the chat data.
 */
using System;
using System.Collections;

public class RecvSeeOtherDetailMsg : NetMsg
{
    private byte m_err;
    private DataGeneral m_data;

    /// <summary>
    /// Per-instance cache of the general table, filled the first time a partner packet arrives.
    /// </summary>
    private Table temp;
    public RecvSeeOtherDetailMsg()
    {
        m_ID = ( int )MsgID.MSG_GET_OTHER_DETIAL;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSeeOtherDetailMsg();
    }

    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
        // Only error 0 shows the data and ERROR_CANTSELL shows a floating message; any other code
        // does nothing, although the body has been parsed.
        if (m_err == 0)
        {
            RoleOtherManager.Get().Show(m_data);
        }
        else if (m_err == ( int )EGoodsErrorCode.ERROR_CANTSELL)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10064),(int)ScreenFlowWordMgr.enumType.NORMAL);
        }
    }

    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        m_err = NetMsg.UnFormatByte();

        // On this error the rest of the packet is not read and m_data is left as it was.
        if (m_err == ( int )EGoodsErrorCode.ERROR_CANTSELL)
            return;
         // A fresh DataGeneral per packet, so a later packet does not overwrite the object already
         // handed to RoleOtherManager.
         m_data = new DataGeneral();
         m_data.m_i64MasterGUID = NetMsg.UnFormatInt64();
         m_data.m_iGeneralId = NetMsg.UnFormatInt();
         m_data.m_sName = NetMsg.UnFormatString();
         m_data.m_iAttackPower = NetMsg.UnFormatInt();
         m_data.m_i16CurLevel = NetMsg.UnFormatShort();
         m_data.m_iMaxHp = NetMsg.UnFormatInt();
         m_data.m_iAttack = NetMsg.UnFormatInt();
         m_data.m_iDefense = NetMsg.UnFormatInt();
         m_data.m_iRoar = NetMsg.UnFormatInt();
         m_data.m_byIsGetSpecialSkill = NetMsg.UnFormatByte();
         // 协作技
         for (int j = 0; j < 4; j++)
         {
            // Four cooperation flags are read into the existing array, which must hold at least
            // four elements.
            m_data.m_byCooperateFlag[j] = NetMsg.UnFormatByte();
         }
         m_data.m_EquipList.Clear();
         // Five equipment slots are always read, each an int id and a short enhancement level. An
         // id of 0 marks an empty slot and adds nothing, so the list ends with 0 to 5 items.
         for (int j = 0; j < 5; j++)
         {
            int itemId = NetMsg.UnFormatInt();
            int level = NetMsg.UnFormatShort();
            if (itemId != 0)
            {
               Item equip = Item.GetItem(itemId, 0);
               equip.attribute_equ.intensifyLevel = level;
               m_data.m_EquipList.Add(equip);
            }
         }
         // A general id of -1 marks the player's own role, which carries four m_iYuan values and
         // then m_Gender, m_iPro, m_HeadImgID and m_iWingId. A partner carries only a special
         // skill id.
         if (m_data.m_iGeneralId == -1)
         {
            m_data.m_iYuanHp = NetMsg.UnFormatInt();
            m_data.m_iYuanAtt = NetMsg.UnFormatInt();
            m_data.m_iYuanDefe = NetMsg.UnFormatInt();
            m_data.m_iYuanRoar = NetMsg.UnFormatInt();
         }
         else
         {
            m_data.m_iSpecialSkillId = NetMsg.UnFormatInt();
         }
         if (m_data.m_iGeneralId == -1)
         {
            m_data.m_Gender = NetMsg.UnFormatByte();
            m_data.m_iPro = NetMsg.UnFormatByte();
            m_data.m_HeadImgID = NetMsg.UnFormatInt();
            m_data.m_iWingId = NetMsg.UnFormatInt();
         }
        NetMsg.EndUnFormat();
        // For partners, the sent name is replaced by the table's name and m_iPro is set from the
        // table's type column. Convert.ToByte throws if that text is not a number from 0 to 255.
        if (m_data.m_iGeneralId != -1)
        {
			if(temp==null)
			{
				temp=TableManager.Get().GetTableFrom("general_main");
			}
            //根据id修改佣兵数据
            m_data.m_sName = temp.GetIniData(m_data.m_iGeneralId.ToString(), "name");
            m_data.m_iPro = Convert.ToByte(temp.GetIniData(m_data.m_iGeneralId.ToString(), "type"));
        }
    }
}

public class RecvSeeOtherMsg : NetMsg
{
	byte m_err;
    long m_MasterGUID;
    int m_partnerId;
	int TeamPower = 0;
    public RecvSeeOtherMsg()
    {
        m_ID = ( int )MsgID.MSG_SEEING_OTHER_RECV;
        m_MsgLen = 0;
        m_Secret = 111;
    }

    public override NetMsg Clone()
    {
        return new RecvSeeOtherMsg();
    }

    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );

        if (m_err == ( int )EGoodsErrorCode.ERROR_CANTSELL)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10064),(int)ScreenFlowWordMgr.enumType.NORMAL);
        }
        else if (m_err == 0)
		{
			RoleOtherManager.Get().m_TeamPower = TeamPower;
			RoleOtherManager.Get().Show(true);
		}
    }
	
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        m_err = NetMsg.UnFormatByte();

        // On this error the troop list in RoleOtherManager is left as it was.
        if (m_err == ( int )EGoodsErrorCode.ERROR_CANTSELL)
            return;
        m_MasterGUID = NetMsg.UnFormatInt64();
		// The list is rebuilt during parsing, before Execute checks the error code. It ends with
		// five entries, the master GUID followed by four partner ids, even for codes that never
		// open the view.
		RoleOtherManager.Get().m_TroopsSmipleData.Clear();
		RoleOtherManager.Get().m_TroopsSmipleData.Add(m_MasterGUID);
        for (int i = 0; i < 4; i++)
        {
            m_partnerId = NetMsg.UnFormatInt();
			RoleOtherManager.Get().m_TroopsSmipleData.Add(m_partnerId);
        }
		TeamPower = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

public class RecvShareItemMsg : NetMsg
{

    
    private long guid;
    private int itemID;
    private short intiLvl;
    private int[] jews = new int[3];

    public RecvShareItemMsg()
    {
        m_ID = (int)MsgID.MSG_SHAREITEM_RECV;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvShareItemMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Only an item id that GetItem resolves produces an entry; the sent guid and enhancement
        // level replace the new item's values.
        Item item = Item.GetItem(itemID, 0);
        if (item != null)
        {
            item.attribute_normal.guid = guid;
            item.attribute_equ.intensifyLevel = intiLvl;
            ArrayList arrayList = item.attribute_equ.holeList;
            if (arrayList != null)
            {
                // Socket ids are copied by position, so the hole list must have at most three
                // entries to stay within jews. Each entry is written back, so the change holds
                // even if holeAttr is a value type.
                for (int i = 0; i < arrayList.Count; ++i)
                {
                    holeAttr holeAttr = (holeAttr)arrayList[i];
                	holeAttr.id = jews[i];
                    item.attribute_equ.holeList[i] = holeAttr;
                }
            }
            // The item is appended, so sharing the same item twice adds two entries.
            ChatManager.Get().chatData.ShareItemList.Add(item);
        }
    }


    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        guid = NetMsg.UnFormatInt64();
        itemID = NetMsg.UnFormatInt();
        intiLvl = NetMsg.UnFormatShort();
        jews[0] = NetMsg.UnFormatInt();
        jews[1] = NetMsg.UnFormatInt();
        jews[2] = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
