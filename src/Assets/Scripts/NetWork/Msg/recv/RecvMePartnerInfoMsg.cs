/// <summary>
/// Updates one of the player's generals, or one general soul, from a server record, then refreshes
/// any open panels and the attack-power tracking. UnFomatMsg reads the type, both GUIDs and the id,
/// reuses the matching DataGeneral from the general dictionary (type 1) or the soul dictionary (any
/// other type) when one exists, and overwrites its fields in place. Generals take their equipment
/// from the wire, souls from the newplayer table. Name, icon, rank and profession are then filled
/// from general_main. Execute pushes the id to whichever board is active and to
/// AttackPowerChangeManager.
/// </summary>
public class RecvMePartnerInfoMsg : NetMsg
{
    private DataGeneral m_data;

    /// <summary>
    /// Holds the general_main table; it is fetched on first use by this instance and reused for
    /// later records.
    /// </summary>
    private Table temp;

    private byte type;//1将领

    /// <summary>
    /// Fetched on first use by this instance and reused for later records.
    /// </summary>
    private Table m_NewPlayer; //新手配表

    public RecvMePartnerInfoMsg()
    {
        m_ID = 885;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvMePartnerInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The general board reacts only on tag 0, where it reselects the general, or tag 4, where
        // it refreshes the team board if that board exists. Any other tag leaves it untouched.
        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
        {
            if (GeneralBroad.s_iCurTag == 0)
            {
                GeneralManager.Get().m_Broad.SetSelectData(m_data.m_iGeneralId);
            }
            else if (GeneralBroad.s_iCurTag == 4)
            {
                if (GeneralManager.Get().m_Broad.m_TeamBoard != null)
                {
                    GeneralManager.Get().m_Broad.m_TeamBoard.SetData(m_data.m_iGeneralId);
                }
            }
        }
        // The role board is checked independently of the general board, so both can refresh for
        // one message.
        if (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active)
        {
            RoleManager.Get().m_Broad.SetSelectData(m_data.m_iGeneralId,true);
        }
        // AttackPowerChange runs first, then UpdateGeneralData receives the new data, and finally
        // the id is added to infoList.
        AttackPowerChangeManager.Get().AttackPowerChange();
        AttackPowerChangeManager.Get().UpdateGeneralData(m_data,false);
        AttackPowerChangeManager.Get().infoList.Add(m_data.m_iGeneralId);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // A new DataGeneral is only the default. It is swapped below for the stored entry when the
        // dictionary has the id, so updates land on that stored object. When no entry exists, the
        // new object is filled but not added to either dictionary here.
        m_data = new DataGeneral();

        type = NetMsg.UnFormatByte();
        long guid = NetMsg.UnFormatInt64();
        long master = NetMsg.UnFormatInt64();
        int id = NetMsg.UnFormatInt();

        if (type == 1)//将领
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(id))
            {
                m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[id];
            }
        }
        else
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(id))
            {
                m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[id];
            }
        }
        // These values are written even onto a reused entry, so the record's type and GUIDs
        // replace what was stored.
        m_data.m_type = type;
        m_data.m_i64GeneralGUID = guid;
        m_data.m_i64MasterGUID = master;
        m_data.m_iGeneralId = id;
        m_data.m_byIsArrange = NetMsg.UnFormatByte();//是否阵法已布阵
        m_data.m_byIsZhaoMu = NetMsg.UnFormatByte();//是否已经招募
        m_data.m_iMaxHp = NetMsg.UnFormatInt();//最大的生命
        m_data.m_iAttack = NetMsg.UnFormatInt();//攻击力
        m_data.m_iDefense = NetMsg.UnFormatInt();//防御力
        m_data.m_iRoar = NetMsg.UnFormatInt();//咆哮
        m_data.m_iCurGeneralSoulCnt = NetMsg.UnFormatInt();//当前将魂数量
        m_data.m_byIsGetSpecialSkill = NetMsg.UnFormatByte();//是否习得专属技能
        m_data.m_i16CurLevel = NetMsg.UnFormatShort();//当前等级
        m_data.m_iAttackPower = NetMsg.UnFormatInt();//综合攻击力
        m_data.m_iSpecialSkillId = NetMsg.UnFormatInt();//专属技能id
        m_data.m_iCurExp = NetMsg.UnFormatInt();//当前经验值
        m_data.m_iNeedExp = NetMsg.UnFormatInt();//升级所需经验
        m_data.m_byIsGetSpecialWeapon = NetMsg.UnFormatByte();//是否获得武魂
        m_data.m_TrainAddHP = NetMsg.UnFormatInt();
        m_data.m_TrainAddAtt = NetMsg.UnFormatInt();
        m_data.m_TrainAddDef = NetMsg.UnFormatInt();
        m_data.m_TrainAddRoar = NetMsg.UnFormatInt();

        m_data.m_iPotentialPoint = NetMsg.UnFormatInt();//潜力
        m_data.m_iBreakThroughLevel = NetMsg.UnFormatInt();//突破等级
        m_data.m_iBreakThroughPoint = NetMsg.UnFormatInt();//突破值

        // Four cooperate-flag bytes follow, so m_byCooperateFlag must have at least four elements.
        for (int i = 0; i < 4; i++)
        {
            m_data.m_byCooperateFlag[i] = NetMsg.UnFormatByte();//突破buff状态
        }

        // The list is emptied first, so a reused entry never keeps items from an earlier update.
        m_data.m_EquipList.Clear();
        if (type == 1)
        {
            // Generals always send five 20-byte slots: GUID 8, id 4, level 4 and click count 4. A
            // slot with id 0 is still read, to keep the position, but adds no item. Example: slot
            // ids 0, 501, 0, 0, 0 leave one item in the list.
            for (int i = 0; i < 5; i++)
            {
                long equipGUID = NetMsg.UnFormatInt64();//装备guid
                int equipID = NetMsg.UnFormatInt();//装备ID
                int equipLevel = NetMsg.UnFormatInt();//装备强化等级
                int leiFaClick = NetMsg.UnFormatInt(); // 雷法装备点击次数
                if (equipID != 0)
                {
                    Item equip = Item.GetItem(equipID , 0);
                    equip.attribute_equ.intensifyLevel = equipLevel;
                    equip.attribute_normal.guid = equipGUID;
                    equip.attribute_equ.lianHuaProgressValue = leiFaClick;
                    m_data.m_EquipList.Add(equip);
                }
            }
        }
        else
        {
            // Souls send no equipment. Instead, four starting items are built from this id's
            // newplayer row, in the order weapon, body, shoe, head, each at level 0.
            if (m_NewPlayer == null)
            {
                m_NewPlayer = TableManager.Get().GetTableFrom("newplayer");
            }
            int itemID = System.Convert.ToInt32(m_NewPlayer.GetIniData(m_data.m_iGeneralId.ToString(), "iniWeaponID"));
            Item equip = Item.GetItem(itemID , 0);
            equip.attribute_equ.intensifyLevel = 0;
            m_data.m_EquipList.Add(equip);

            itemID = System.Convert.ToInt32(m_NewPlayer.GetIniData(m_data.m_iGeneralId.ToString(), "iniBodyID"));
            equip = Item.GetItem(itemID , 0);
            equip.attribute_equ.intensifyLevel = 0;
            m_data.m_EquipList.Add(equip);

            itemID = System.Convert.ToInt32(m_NewPlayer.GetIniData(m_data.m_iGeneralId.ToString(), "iniShoeID"));
            equip = Item.GetItem(itemID , 0);
            equip.attribute_equ.intensifyLevel = 0;
            m_data.m_EquipList.Add(equip);

            itemID = System.Convert.ToInt32(m_NewPlayer.GetIniData(m_data.m_iGeneralId.ToString(), "iniHeadID"));
            equip = Item.GetItem(itemID , 0);
            equip.attribute_equ.intensifyLevel = 0;
            m_data.m_EquipList.Add(equip);
        }

        NetMsg.EndUnFormat();

        // These details are read after EndUnFormat because they come from general_main, not from
        // the packet.
        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("general_main");

        }
        m_data.m_sName = temp.GetIniData(m_data.m_iGeneralId.ToString(), "name");
        // Convert.ToInt32 and Convert.ToByte throw on non-numeric text, and ToByte also throws on
        // values over 255. Either failure stops the method before the remaining fields are set.
        m_data.m_iZhaoMuNeedSoulCnt = System.Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(), "lv2cost"));
        m_data.m_sHeadImg = temp.GetIniData(m_data.m_iGeneralId.ToString(), "icon");
        m_data.m_iPinJie = System.Convert.ToInt32(temp.GetIniData(m_data.m_iGeneralId.ToString(), "rank"));
        m_data.m_sPinJiePicName = GeneralItem.GetPinJiePicName(m_data.m_iPinJie);
        m_data.m_iPro = System.Convert.ToByte(temp.GetIniData(m_data.m_iGeneralId.ToString(), "type"));
    }
}
