/*
 * Turns server messages into client state and UI reactions. Each class derives from NetMsg, sets
 * its m_ID from NMSID in the constructor, and has Clone return a fresh instance; Execute calls
 * UnFomatMsg first and then acts on the decoded fields. UnFomatMsg opens a read session with the
 * static NetMsg.BeginUnFormat, reads the head, then reads fields in the exact order the server
 * wrote them, and closes with EndUnFormat. Several handlers update managers or the local player
 * directly inside UnFomatMsg, before EndUnFormat, rather than in Execute. The local player reached
 * through GameMain.m_sGameMain.m_Me is the main shared state these handlers write to.
 */
using System;
using UnityEngine;

/// <summary>
/// Reply to an item refresh request; the payload after the head is a single status byte.
/// </summary>
public class RecvNM_SPC_REFRESHITEMRES:NetMsg
{
    /// <summary>
    /// Holds the decoded status. Only 0 leads to feedback in Execute; any other value is ignored.
    /// </summary>
    private byte errorcode = 0;

    public RecvNM_SPC_REFRESHITEMRES()
    {
        base.m_ID = (int)NMSID.NM_SPC_REFRESHITEMRES;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_REFRESHITEMRES();
    }

    /// <summary>
    /// Decoding runs first so errorcode holds this message's value and not one left over from a
    /// previous message.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (errorcode == 0)
        {
            ScreenFlowWordMgr.Get().Add(24006);
        }        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorcode = NetMsg.UnFormatByte();        
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Sign-in reply. It carries a result byte and two day counters, which are copied into the player's
/// continuous-login data.
/// </summary>
public class RecvNM_SPC_SIGN_IN_RESMsg : NetMsg
{

    private byte signResult;
    private int totalDay;
    private int curDay;

    public RecvNM_SPC_SIGN_IN_RESMsg()
    {
        base.m_ID = (int)NMSID.NM_SPC_SIGN_IN_RES;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_SIGN_IN_RESMsg();
    }

    /// <summary>
    /// If coutinuousLoginData has not been created, the decoded values are dropped and neither
    /// SetQianDao nor the reward list is refreshed.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData == null)
            return;
        GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.curDay = curDay;
        GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.totalDay = totalDay;
		// A result of 0 sets canSign to true; any other byte sets it to false.
		GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign = signResult == 0 ? true : false;
        // Both UI refreshes run only after all three fields are written, so they read the new day
        // counts.
        MainManager.Get().SetQianDao();
        LianXuDengRuJiangLiManager.Get().Refresh();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Wire order after the head: one byte result, an int total day count, then an int current
        // day. Changing this order shifts every later read.
        signResult = NetMsg.UnFormatByte();
        totalDay = NetMsg.UnFormatInt();
        curDay = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Stat update for one role identified by GUID. The role can be the local player or another object
/// in ObjManager.
/// </summary>
public class RecvNM_SPC_STATE : NetMsg
{
    /// <summary>
    /// Static scratch record shared by all instances of this handler. Each message overwrites it
    /// field by field and then copies it into a DataRole, so it only ever reflects the most
    /// recently decoded message.
    /// </summary>
    public static TmNetSpcState PlayerState;

    public RecvNM_SPC_STATE()
    {
        m_ID = (int)NMSID.NM_SPC_STATE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_STATE();
    }

    /// <summary>
    /// The attack power manager calls come after decoding, so they see the DataRole that
    /// coverTmNetSpcStateToDataRole has already updated.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        AttackPowerChangeManager.Get().AttackPowerChange();
        AttackPowerChangeManager.Get().UpdateMeData(false);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        // GUID of the role these stats belong to. It precedes the stat block on the wire.
        long ui8ID = UnFormatInt64();

        // Ten stat fields follow in a fixed order: nine ints and then one byte for rank.
        PlayerState.ui4CurHp = UnFormatInt();
        PlayerState.ui4MaxHp = UnFormatInt();
        PlayerState.ui4HpRec = UnFormatInt();
        PlayerState.ui4PhyAttack = UnFormatInt();
        PlayerState.ui4PhyDefense = UnFormatInt();
        PlayerState.ui4Anger = UnFormatInt();
        PlayerState.ui4AngerMax = UnFormatInt();
        PlayerState.ui4Roar = UnFormatInt();
        PlayerState.m_AttackPower = UnFormatInt();
        PlayerState.m_Rank = UnFormatByte();
        // The copy must follow all ten reads. Moving it earlier would write values left over from
        // the previous message.
        coverTmNetSpcStateToDataRole(ui8ID);
        // The UI refreshes below run only for the local player; other roles just receive the
        // copied stats.
        if (ui8ID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            if (MusterManager.Get().mbd != null)
                MusterManager.Get().mbd.UpdateData();
            // The role board is refreshed only when it exists and is active, and it reuses the
            // role id it currently has selected.
            if (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == true)
                RoleManager.Get().m_Broad.SetBaseData(RoleManager.Get().m_Broad.m_iCurSelRoleId);
            if (GameMain.m_sGameMain.m_Me.m_FenShen != null)
            {
                // The rank is mirrored into m_FenShen's player data first, so GetRankColor and
                // GetBoardName on the following lines use the new rank.
                GameMain.m_sGameMain.m_Me.m_FenShen.m_PlayerData.m_Rank = PlayerState.m_Rank;
                if(GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad != null)
                {
                    Color c = GameMain.m_sGameMain.m_Me.m_FenShen.GetRankColor();
                    GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.SetNameColor(c);
                    GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.name = GameMain.m_sGameMain.m_Me.m_FenShen.GetBoardName();
                }
            }
        }
        // The UI calls above run while the read session is still open, because the session is
        // closed only here.
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Chooses the target DataRole: the local player's own m_PlayerData, or the m_PlayerData of the
    /// object found by GUID. If no object has that GUID, it logs and returns, and the decoded
    /// PlayerState is not applied to anyone.
    /// </summary>
    private void coverTmNetSpcStateToDataRole(long guid)
    {
        DataRole dataRole;
        if (guid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            dataRole = GameMain.m_sGameMain.m_Me.m_PlayerData;
        }
        else
        {
            if (ObjManager.Get().GetObjByGUID(guid) == null)
            {
                Debug.Log("there is no obj with this guid:" + guid);
                return;
            }
            ObjOther other = ObjManager.Get().GetObjByGUID(guid) as ObjOther;
            dataRole = other.m_PlayerData;
        }
        dataRole.m_CurHp = PlayerState.ui4CurHp;
        dataRole.m_MaxHp = PlayerState.ui4MaxHp;
        dataRole.m_HpRec = PlayerState.ui4HpRec;
        dataRole.m_PhyAttack = PlayerState.ui4PhyAttack;
        dataRole.m_PhyDefense = PlayerState.ui4PhyDefense;
        dataRole.m_CurAnger = PlayerState.ui4Anger;
        dataRole.m_MaxAnger = PlayerState.ui4AngerMax;
        dataRole.m_Roar = PlayerState.ui4Roar;
        dataRole.m_AttackPower = PlayerState.m_AttackPower;
        dataRole.m_Rank = PlayerState.m_Rank;
    }
}


/// <summary>
/// Reads one short into the local player's m_i2YuanCount. No UI is refreshed here.
/// </summary>
public class RecvNM_SPC_YUANCOUNTMsg : NetMsg
{
    public RecvNM_SPC_YUANCOUNTMsg()
    {
        base.m_ID = (int)NMSID.NM_SPC_YUANCOUNT;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_YUANCOUNTMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        GameMain.m_sGameMain.m_Me.m_Data.m_i2YuanCount =  UnFormatShort();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Result of choosing an offline award. Each ZazenOfflineAwardRes case maps to its own UI reaction.
/// </summary>
public class RecvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg : NetMsg
{
    public RecvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg()
    {
        base.m_ID = (int)NMSID.NM_SPC_ZAZENOFFLINEAWARDRES;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_ZAZENOFFLINEAWARDCHOOSERESMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The byte is cast straight to the enum. Values other than the three listed cases fall
        // through the switch with no reaction.
        ZazenOfflineAwardRes res = (ZazenOfflineAwardRes)NetMsg.UnFormatByte();
        switch (res)
        {
            case ZazenOfflineAwardRes.ZAZENOFFLINEAWARD_SUCCESS:
                // On success the rest tip is hidden by calling Show(false).
                RestTipManager.Get().Show(false);
                break;
            case ZazenOfflineAwardRes.ZAZENOFFLINEAWARD_NOENOUGHMONEY:
                // Not enough money is reported through the dedicated YuanBaoBuZu call, not through
                // a numbered entry.
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case ZazenOfflineAwardRes.ZAZENOFFLINEAWARD_OTHERERROR:
                ScreenFlowWordMgr.Get().Add(10046);
                break;
        }                                                        
        NetMsg.EndUnFormat();
    }
}


/// <summary>
/// Offline award amount. The int is stored on RestTipManager, and the tip may then be shown with
/// it.
/// </summary>
public class RecvNM_SPC_ZAZENOFFLINEAWARDMsg : NetMsg
{
    public RecvNM_SPC_ZAZENOFFLINEAWARDMsg()
    {
        base.m_ID = (int)NMSID.NM_SPC_ZAZENOFFLINEAWARD;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_ZAZENOFFLINEAWARDMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        int exp = NetMsg.UnFormatInt();
        // The value is stored whether or not the tip is shown, so a later Show call can display
        // it.
        RestTipManager.Get().m_sourceNum = exp;
        // The tip opens only when the announcement board exists and is inactive. If the board is
        // null the tip is not opened, and the value is merely stored.
        if(AnouncementBoardManager.Get().m_Board != null && AnouncementBoardManager.Get().m_Board.gameObject.active == false)
        {
            RestTipManager.Get().Show(true);
        }
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Ranking list for offline battles. Each entry is decoded into an AthleticsHonourCellData and
/// merged into the manager's m_CellDatas.
/// </summary>
public class RecvNM_SYS_OFFLINE_BATTLERANKMsg : NetMsg
{
    public RecvNM_SYS_OFFLINE_BATTLERANKMsg()
    {
        base.m_ID = (int)NMSID.NM_SYS_OFFLINE_BATTLERANK;
        base.m_MsgLen = 0;
        base.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SYS_OFFLINE_BATTLERANKMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Entry count as a short. With zero or a negative count the loop body never runs.
        short length = NetMsg.UnFormatShort();
		// The existing cells are cleared only when more than one entry arrives. A message with 0
		// or 1 entries keeps the old list, and a single entry is merged into it through
		// AddReplaceDeleteData.
		if(length >1)
		{
			AthleticsHonourManager.Get ().m_CellDatas.Clear();
		}
        for(int i =0;i<length;i++)
        {
            AthleticsHonourCellData data = new AthleticsHonourCellData();
            data.m_PlayerGuid = NetMsg.UnFormatInt64();
            data.m_PlayerName = NetMsg.UnFormatString();
            data.m_PlayerProf = NetMsg.UnFormatByte();
            data.m_PlayerLevel = NetMsg.UnFormatShort();
            // Partners arrive as one string joined with ';'. For example "a;b" becomes ["a","b"],
            // and an empty string yields one empty element.
            data.m_PlayerPartnerList = NetMsg.UnFormatString().Split(';');
            data.m_PlayerFightPower = NetMsg.UnFormatInt();
            data.m_PlayerHonourGrade = NetMsg.UnFormatShort();
            data.m_PlayerYuanQI = NetMsg.UnFormatInt();
            data.m_PlayerYuanQiMax = NetMsg.UnFormatInt();
            // A maximum of 0 is replaced with 100; for example 0 becomes 100 while 80 stays 80.
            data.m_PlayerYuanQiMax = data.m_PlayerYuanQiMax == 0 ? 100 : data.m_PlayerYuanQiMax;
            data.m_PlayerType = (AthleticsPlayerType)NetMsg.UnFormatInt();
            data.m_PlayerReward = NetMsg.UnFormatInt();
            // A grade of -1 is mapped to 600 before the own-player checks below, so -1 never falls
            // in the 1 to 3 range.
            data.m_PlayerHonourGrade = data.m_PlayerHonourGrade == -1 ? (short)600 : data.m_PlayerHonourGrade;
            // Extra handling applies only to the local player's own entry.
            if(data.m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                // The local player's current and maximum values, after the 0 to 100 default, are
                // pushed to the manager.
                AthleticsHonourManager.Get().SetYQValue(data.m_PlayerYuanQI,data.m_PlayerYuanQiMax);
                // An own grade of 1 to 3 marks the entry DELETE before merging. For example grade
                // 2 becomes DELETE, while grade 4 keeps the type the server sent.
                if(data.m_PlayerHonourGrade >= 1 && data.m_PlayerHonourGrade <= 3)
                {
                    data.m_PlayerType = AthleticsPlayerType.DELETE;
                }
                // The static own grade is stored after the -1 to 600 mapping.
                AthleticsHonourCellBaseData.m_MeHonourGrade = data.m_PlayerHonourGrade;
            }
            AthleticsHonourManager.Get().AddReplaceDeleteData(data, AthleticsHonourManager.Get().m_CellDatas);
        }
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Runs after the whole list is decoded and merged. It sorts the list, flags the scroll panel
    /// for a rebuild and calls ChangeModelTextureState(false).
    /// </summary>
    private void DealMsg()
    {
        AthleticsHonourManager.Get().SortList();
        AthleticsHonourManager.Get().m_IsNeedChangeScrollPanel = true;
        AthleticsHonourManager.Get().ChangeModelTextureState(false);
    }
}

/// <summary>
/// Reply to collecting the value. A result of 0 shows entry 10143; any other result sets the
/// current value to 0 and keeps m_MaxYQNum as the maximum.
/// </summary>
public class RecvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg : NetMsg
{
    public RecvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg()
    {
        m_ID = (int)NMSID.NM_SYS_OFFLINE_BATTLERANK_GETYUANQIRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SYS_OFFLINE_BATTLERANK_GetYUANQIRESMSg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte result = NetMsg.UnFormatByte();
		if(result == 0)
		{
			ScreenFlowWordMgr.Get().Add(10143);
		}
		else
		{
			 AthleticsHonourManager.Get().SetYQValue(0, AthleticsHonourManager.Get().m_MaxYQNum);
		}
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Reply to a refresh request. A result of 0 reports not enough money; any other result resets the
/// refresh time to 0.
/// </summary>
public class RecvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg : NetMsg
{
    public RecvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg()
    {
        m_ID = (int)NMSID.NM_SYS_OFFLINE_BATTLERANK_REFRESHRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SYS_OFFLINE_BATTLERANK_REFRESHTIMEMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte result = NetMsg.UnFormatByte();
		if(result == 0)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else
		{
			AthleticsHonourManager.Get().SetRefreshTime(0);
		}
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Pushes a new current value while keeping the manager's existing m_MaxYQNum as the maximum.
/// </summary>
public class RecvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg: NetMsg
{
    public RecvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg()
    {
        m_ID = (int)NMSID.NM_SYS_OFFLINE_BATTLERANK_YUANQI;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SYS_OFFLINE_BATTLERANK_YUANQIMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        int curYQ = NetMsg.UnFormatInt();
        AthleticsHonourManager.Get().SetYQValue(curYQ, AthleticsHonourManager.Get().m_MaxYQNum);
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Reply to claiming a rank award. All fields are decoded first, and then DealData reports parts of
/// the award.
/// </summary>
public class RecvNM_SYS_RANKGETAWARDRESMsg : NetMsg
{
    /// <summary>
    /// Fetched lazily on the first DealData call and kept for later calls on the same instance.
    /// </summary>
    private HonourManager m_Manager;
    private byte i1Err;
    private int i4Exp;
    private int i4MallMoney;
    private int i4Gold;
    private short i2ItemCount;
    private int i4Item;
    private short i2SoulCount1;
    private int i4Soul1;
    private short i2SoulCount2;
    private int i4Soul2;

    public RecvNM_SYS_RANKGETAWARDRESMsg()
    {
        m_ID = (int)NMSID.NM_SYS_RANKGETAWARDRES;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SYS_RANKGETAWARDRESMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealData();
    }

    /// <summary>
    /// The whole layout is read regardless of the error byte: a byte, three ints, then three short
    /// and int pairs for the item and the two souls.
    /// </summary>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        i1Err = NetMsg.UnFormatByte();
        i4Exp = NetMsg.UnFormatInt();
        i4MallMoney = NetMsg.UnFormatInt();
        i4Gold = NetMsg.UnFormatInt();
        i2ItemCount = NetMsg.UnFormatShort();
        i4Item = NetMsg.UnFormatInt();
        i2SoulCount1 = NetMsg.UnFormatShort();
        i4Soul1 = NetMsg.UnFormatInt();
        i2SoulCount2 = NetMsg.UnFormatShort();
        i4Soul2 = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public void DealData()
    {
        if (m_Manager == null)
        {
            m_Manager = HonourManager.Get();
        }

        // Only error 0 produces output. Other codes show nothing.
        switch (i1Err)
        {
            case 0:
                {
                    // Mall money, gold and the item fields are decoded but are not shown by this
                    // method; only experience and the two soul counts are.
                    if (i4Exp != 0)
                    {
                        // Dictionary text 10144 is formatted with the experience amount and shown
                        // as normal fly text.
                        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10144), i4Exp), (int)FLY_TEXT_TYPE.FLY_TEXT_NORMAL);
                    }
                    if (i2SoulCount1 != 0)
                    {
                        Item item;
                        // Item.GetItem with the soul id supplies the display name, while the count
                        // comes from the matching short.
                        item = Item.GetItem(i4Soul1, 1);
                        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10146), i2SoulCount1, item.attribute_normal.name), (int)FLY_TEXT_TYPE.FLY_TEXT_NORMAL);
                    }
                    if (i2SoulCount2 != 0)
                    {
                        Item item;
                        item = Item.GetItem(i4Soul2, 1);
                        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10146), i2SoulCount2, item.attribute_normal.name), (int)FLY_TEXT_TYPE.FLY_TEXT_NORMAL);
                    }
                    break;
                }
        }
    }
}

/// <summary>
/// Hell ranking update with no payload beyond the head. It marks both data layers stale and may
/// request fresh time info.
/// </summary>
public class RecvNM_UPDATE_HELL_RANKINGMsg : NetMsg
{
    public RecvNM_UPDATE_HELL_RANKINGMsg()
    {
        m_ID = (int)NMSID.NM_UPDATE_HELL_RANKING;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_UPDATE_HELL_RANKINGMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        HellHonourManager.Get().m_IsUpdateOneLayerData = true;
        HellHonourManager.Get().m_IsUpdateSecondLayerData = true;
        if (HellHonourManager.Get().m_Broad != null
            && HellHonourManager.Get().m_Broad.gameObject.active)
        {
            // The time info request is sent only while the board is open. Otherwise only the stale
            // flags are set.
            SeRecvNM_HELL_TIME_INFOMsg se = new SeRecvNM_HELL_TIME_INFOMsg();
            se.Send();
        }       
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Grants a new ride. The decoded index is appended to the player's ride list and announced by
/// name.
/// </summary>
public class RecvNM_UPDATE_RIDE : NetMsg
{
    /// <summary>
    /// Ride index read from the payload; it keys both RideData and the ride table lookup.
    /// </summary>
    int rideindex =0;
    public RecvNM_UPDATE_RIDE()
    {
        m_ID = (int)NMSID.NM_UPDATE_RIDE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_UPDATE_RIDE();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The new RideData is created with false as its second argument, and the manager is
        // flagged to rebuild.
        GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Add(new RideData(rideindex,false));
        RideManager.Get().m_NeedUpdate = true;
        Table rideTable = TableManager.Get().GetTableFrom("ride");
        // The table row key is the index as a decimal string, for example 12 becomes "12".
        string ridename =
                           rideTable.GetIniData(rideindex.ToString(), "name");
        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10147), ridename), (int)FLY_TEXT_TYPE.FLY_TEXT_NORMAL);

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        rideindex = UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Wish grid update. The payload is read inside DealData while the read session is open.
/// </summary>
public class RecvNM_UPDATE_WISHGRID : NetMsg
{
    public RecvNM_UPDATE_WISHGRID()
    {
        m_ID = (int)NMSID.NM_UPDATE_WISHGRID;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_UPDATE_WISHGRID();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // DealData runs between Begin and EndUnFormat because it reads from the open session
        // itself.
        DealData();
        NetMsg.EndUnFormat();

    }

    private void DealData()
    {
        // The int is consumed so the read stays aligned with the layout. The UI reaction below
        // does not depend on its value.
        int type = UnFormatInt();
        // The wish pool board is closed and entry 10148 is shown only when the board exists and is
        // active.
        if (WishPoolManager.Get().m_WishPoolBroad != null
            && WishPoolManager.Get().m_WishPoolBroad.gameObject.active)
        {
            WishPoolManager.Get().Show(false);
            ScreenFlowWordMgr.Get().Add(10148);
        }
        
    }
}

/// <summary>
/// Use-item result: a short cast to USEITEM_ERROR_TYPE, with each listed case showing its own
/// fly-text entry.
/// </summary>
public class RecvNM_USE_ITEMRES : NetMsg
{
    /// <summary>
    /// UnFomatMsg in this class does not fill these fields, so they keep their initial 0.
    /// </summary>
    public long m_playerGuid = 0;
    public long m_itemGuid = 0;

    private USEITEM_ERROR_TYPE s;

    public RecvNM_USE_ITEMRES()
    {
        m_ID = (int)NMSID.NM_USE_ITEMRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_USE_ITEMRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Error values not listed here, including any success value, produce no message.
        switch (s)
        {
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_HPFULL:
                {
                    ScreenFlowWordMgr.Get().Add(20009);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_MPFULL:
                {
                    ScreenFlowWordMgr.Get().Add(20010);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_DEAD:
                {
                    ScreenFlowWordMgr.Get().Add(20011);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_LEVEL:
                {
                    ScreenFlowWordMgr.Get().Add(20012);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_CD:
                {
                    ScreenFlowWordMgr.Get().Add(20013);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_NOTNEED:
                {
                    ScreenFlowWordMgr.Get().Add(20014);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_AREA:
                {
                    ScreenFlowWordMgr.Get().Add(20015);
                    break;
                }
            case USEITEM_ERROR_TYPE.USE_ERROR_TYPE_NOTENOUGHITEM:
                {
                    ScreenFlowWordMgr.Get().Add(20026);
                    break;
                }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        s = (USEITEM_ERROR_TYPE)UnFormatShort();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// An NPC attacks another object. The handler triggers the skill, a possible partner effect and an
/// attack animation on the attacker.
/// </summary>
public class RecvNPCAttackMsg : NetMsg
{
    public long m_GUID;
    public long m_ObjGUID;
    public byte m_Type;
    public Vector3 m_Pos;
    public int m_SkillID;

    public RecvNPCAttackMsg()
    {
        m_ID = (int)NMSID.NM_NPC_ATTACK;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    /// <summary>
    /// Receive-only message, so no outgoing bytes are produced.
    /// </summary>
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCAttackMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Both the attacker and the target must resolve to ObjMonster; otherwise the handler
        // returns before any skill is used.
        ObjMonster pAtk = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
        if (pAtk == null)
        {
            return;
        }

        ObjMonster pAtked = ObjManager.Get().GetObjByGUID(m_ObjGUID) as ObjMonster;
        if (pAtked == null)
        {
            return;
        }

        SkillManager.Get().UseSkill(pAtk, pAtked, m_SkillID);
        // The target is set only after UseSkill has been called with both objects.
        pAtk.m_Target = pAtked;
		// The user's effect setting is passed into the partner effect's start.
		var isPlayAttack = SystemSettingBoardManager.playAttackEffect;
        // A partner effect plays for a soldier attacker whose skill id, in decimal, does not begin
        // with "9000", or for an NPC type 5 monster whose id does not begin with "8000". For
        // example 90001 is skipped for a soldier, and 1203 plays.
        if ((pAtk.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs && (!m_SkillID.ToString().StartsWith("9000"))) ||
            (pAtk.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && pAtk.GetNPCType() == 5 && (!m_SkillID.ToString().StartsWith("8000"))))
        {
            ObjEffect_PartnerAll EffectPartner =
               new ObjEffect_PartnerAll(pAtk, pAtked);
			EffectPartner.SkillID = m_SkillID;

			EffectPartner.start(isPlayAttack);
        }

        // NPC type 5 monsters choose their animation by skill id; every other attacker always
        // plays GongJi1.
        if (pAtk.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && pAtk.GetNPCType() == 5)
        {
            // Ids whose decimal form begins with '8' or '9' take the random branch; any other id
            // plays GongJi1 after an optional cooldown.
            if (!(m_SkillID.ToString().StartsWith("8")) && !(m_SkillID.ToString().StartsWith("9")))
            {
                SkillAttr skill =
                    SkillManager.Get().ReadFromSkillTable(m_SkillID);
                if (skill != null &&
                    skill.m_TrigCDChannel > 0 && skill.m_TrigCDTime > 0)
                {
                    // The cooldown is the trigger time times 1000, minus 300. For example 2.5
                    // gives 2500 - 300 = 2200.
                    pAtk.BossCDManager.setCD((int)(skill.m_TrigCDTime * 1000f) - 300);
                }
                new ObjActionCommond_GongJi1(pAtk);
            }
            else
            {
                // Range(10, 29.9) times 0.1 lies from 1.0 to 2.99, so truncation gives 1 or 2. For
                // example 17.3 gives 1.73, which is 1, and 24.6 gives 2.46, which is 2.
                int Ram= (int)(UnityEngine.Random.Range(10f, 29.9f) * 0.1f);
                if (Ram == 1)
                    new ObjActionCommond_GongJi1(pAtk);
                else if (Ram == 2)
                    new ObjActionCommond_GongJi2(pAtk);
            }
        }
        else
            new ObjActionCommond_GongJi1(pAtk);

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = UnFormatInt64();
        m_ObjGUID = UnFormatInt64();
        m_Type = UnFormatByte();
        // Positions arrive as fixed-point ints divided by 1024, with x and z shifted by half the
        // scene size. For example, with a scene 200 wide, a raw x of 153600 gives 150 - 100 = 50;
        // y is not shifted.
        float nHalfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float nHalfHeight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Pos.x = (UnFormatInt()) / 1024.0f - nHalfWidth;
        m_Pos.z = (UnFormatInt()) / 1024.0f - nHalfHeight;
        m_Pos.y = (UnFormatInt()) / 1024.0f;
        m_SkillID = UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// Removes an NPC from the scene by GUID.
/// </summary>
public class RecvNPCDeleteMsg : NetMsg
{
    public long m_NPCGUID;

    public RecvNPCDeleteMsg()
    {
        m_ID = (int)NMSID.NM_NPC_DELETE;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCDeleteMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        ObjMonster Npc = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
        if (Npc == null)
        {
            return;
        }

        // When the local player was syncing this NPC, the player's sync counter is reduced before
        // the NPC is destroyed.
        if (Npc.m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_SyncCount--;
        }

        // The tab sort flag is checked after Destroy, on the same object reference.
        Npc.Destroy();
        if (Npc.IsTabSelectType())
        {
            GuajiManager.Get().needSort = true;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_NPCGUID = UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// An NPC dies. Its queued commands are cleared, the death action starts, and the targeting,
/// selection, billboard and battle counts are updated.
/// </summary>
public class RecvNPCDieMsg : NetMsg
{
    public long m_NPCGUID;

    public RecvNPCDieMsg()
    {
        m_ID = (int)NMSID.NM_NPC_DIE;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCDieMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        ObjMonster Npc = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
        if (Npc == null)
        {
            return;
        }

        // Action and AI queues are cleared before the death action, so nothing queued earlier runs
        // after it.
        Npc.ClearActCmd();
        Npc.ClearAICmd();
        new ObjActionCommond_SiWang(Npc);

        // If the local player was targeting this NPC, the player is switched to idle.
        if (GameMain.m_sGameMain.m_Me.m_Target == Npc)
        {
            new AICommond_Idle(GameMain.m_sGameMain.m_Me);
        }

        ObjectManager om = ObjectManager.Get();
        // The ObjectManager selection is cleared only when it points at this NPC.
        if (Npc.GetGUID() == om.GetObjGuid())
        {
            om.Clear();
        }
        if (Npc.IsTabSelectType())
        {
            GuajiManager.Get().needSort = true;
        }

        // Billboards turn gray only for NPC types 5, 4 and 1, and only when a billboard exists.
        if (Npc.GetNPCType() == 5 
            || Npc.GetNPCType() == 4 
            || Npc.GetNPCType() == 1)
        {
            if (Npc.m_BillBorad != null)
            {
                Npc.m_BillBorad.SetColorGray();
            }
        }

        if (Npc.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
            ObjEffect_SoldierDie soldierDieEffect =
                new ObjEffect_SoldierDie(Npc);
            soldierDieEffect.start();


			// On the two battleground map types, the local player's count or the enemy count is
			// reduced depending on the soldier's master GUID, and then the score is refreshed.
			if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
				if((Npc as ObjSoldiers).m_GeneralData.m_i64MasterGUID == GameMain.m_sGameMain.m_Me.GetGUID())
				{
					ChallengeSingleManager.Get().m_iCurMeCnt--;
				}
				else
				{
					ChallengeSingleManager.Get().m_iCurEnemyCnt--;
				}
				ChallengeSingleManager.Get().SetScore();
			}

			// The main UI marks the partner dead when the soldier belongs to the local player or
			// is the current helpful partner.
			if ((Npc as ObjSoldiers).m_GeneralData.m_i64MasterGUID == GameMain.m_sGameMain.m_Me.GetGUID() ||
				Npc.GetGUID() == HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid)
			{
				MainManager.Get ().SetPartnerDied ((Npc as ObjSoldiers).m_GeneralData.m_i64GeneralGUID);
			}
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_NPCGUID = UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
