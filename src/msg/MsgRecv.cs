/*
 * Parses incoming server messages for VIP level, wings, the wish pool, activities,
 * consecutive-login rewards, meditating player copies, skills and NPC attacks, and applies each
 * one to the game's manager singletons. Each message class has the same four parts. Its
 * constructor sets its ID and framing values, and Clone returns a fresh empty instance. UnFomatMsg
 * reads fields in a fixed order between BeginUnFormat/UnFormatHead and EndUnFormat, and Execute
 * parses first and then updates state or UI. Several parsers write straight into shared manager
 * data, such as WingManager's m_data, the activity dictionary and
 * RoadToWestBoardManager.conditionData, so that state changes during parsing, before Execute's own
 * work runs. Positions travel as integers scaled by 1024 and offset by half the scene size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles a VIP level change. It acts only when the GUID matches the local player, then pushes the
/// new level to the player, its FenShen and several dependent panels.
/// </summary>
public class RecvVipLevelUp : NetMsg
{	
	// 玩家GUID
	Int64 m_MusterGUID;
	int viplv;
	
	// 构造函数
	public RecvVipLevelUp()
	{
		m_ID = 832;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		// Returns a new, unparsed instance rather than a copy, so fields from an earlier message
		// never carry over.
		return new RecvVipLevelUp();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg(Data, Index, Cnt);
		// Messages about other players are parsed but otherwise ignored.
		if( m_MusterGUID == GameMain.m_sGameMain.m_Me.GetGUID() )
		{
			GameMain.m_sGameMain.m_Me.SetVipLv( viplv );
			
			if(GameMain.m_sGameMain.m_Me.m_FenShen != null)
			{
				GameMain.m_sGameMain.m_Me.m_FenShen.SetVipLv( viplv );
				
				if(GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad != null)
				{
					// A billboard without a VIP label is destroyed and replaced by one created as
					// the VIP type. Name, rank color and visibility are then reapplied to the new
					// board.
					if(GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.UIVipLevel == null)
					{
						GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.Destroy();
						GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.VIP);
						GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.name = GameMain.m_sGameMain.m_Me.m_FenShen.GetBoardName();
						Color color = GameMain.m_sGameMain.m_Me.m_FenShen.GetRankColor();
						GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.SetNameColor(color);
						GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.active = true;
					}

					// Runs for both an existing board and a newly created one, so the label always
					// receives the new level.
					GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.SetVipLevel( viplv);
				}
			}
			if(MusterManager.Get().mbd != null)
			{
				MusterManager.Get().mbd.SetVipLv();
			}
			VipBoardManager.Get().refresh();
			GameUI.Get().OnInitChengHao();

			// The shop list is refreshed only when its board exists and is active. A hidden board
			// is left as it is.
			if( ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.gameObject.active )
			{
				ShopManager.Get().m_Broad.UpdateGoodsByTag();
			}
			LoopTaskManager.Get().SetRefreshLabel();
			LunHuiShiLianManager.Get().UpdateStrengthShow();
			MapManager.Get().SetVim();
		}
	}
	
	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		
		// Field order must match the sender: the 64-bit GUID first, then the level as a 32-bit
		// integer.
		m_MusterGUID = UnFormatInt64();
		viplv = (int)UnFormatInt();
		EndUnFormat();
	}
}
/// <summary>
/// Parses three integers and passes them unchanged to WingManager.SetLevelDan.
/// </summary>
public class RecvWingDanOutputMsg : NetMsg
{
	int m_LowNum;
	int m_TotalTime;
	int m_SurplusTime;
	
	public RecvWingDanOutputMsg()
	{
		m_ID = 1081;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingDanOutputMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		
		WingManager.Get().SetLevelDan(m_LowNum, m_TotalTime, m_SurplusTime);
	}
	
	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		
		m_LowNum = (int)UnFormatInt();
		m_TotalTime = (int)UnFormatInt();
		m_SurplusTime = (int)UnFormatInt();
		
		EndUnFormat();
	}
}
/// <summary>
/// Result of a wing level-up request. The status byte is compared against
/// RecvWingRankUpMsg.RefineWingResult, so both messages share one set of codes.
/// </summary>
public class RecvWingLevelUpMsg : NetMsg
{
	byte m_bErr;
	int m_iJinDuZhi;
	int m_iWingLv;
	int m_iYuHuaDanCnt;
	
	public RecvWingLevelUpMsg()
	{
		m_ID = 1078;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingLevelUpMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		
		// Success and failure both copy the returned level to the player and call LevelUp,
		// differing only in the text shown. The remaining listed codes only show floating text.
		if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_SUCCESS)
		{
			GameMain.m_sGameMain.m_Me.m_iWingLv = m_iWingLv;
			WingManager.Get().LevelUp(m_iJinDuZhi, m_iWingLv, m_iYuHuaDanCnt);
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10372), 0);
		}
		else if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_FAILED)
		{
			GameMain.m_sGameMain.m_Me.m_iWingLv = m_iWingLv;
			WingManager.Get().LevelUp(m_iJinDuZhi, m_iWingLv, m_iYuHuaDanCnt);
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10373), 0);
		}
		else if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_NOTENOUGHLV)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10370), 0);
		}
		else if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_NOTENOUGHMALLMONEY)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10152), 0);
		}
		else if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_NOTENOUGHITEM)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10152), 0);
		}
		else if(m_bErr == (byte)RecvWingRankUpMsg.RefineWingResult.REFINEWING_MAXLV)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10374), 0);
		}
		else
		{
			// Codes not listed above, such as REFINEWING_INBATTLEGROUND (6), display nothing.
			return;
		}
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		// The status byte precedes the three integers. Reordering these reads would shift every
		// later field.
		m_bErr = (byte)UnFormatByte();
		m_iJinDuZhi = (int)UnFormatInt();
		m_iWingLv = (int)UnFormatInt();
		m_iYuHuaDanCnt = (int)UnFormatInt();
		
		EndUnFormat();
	}
}
/// <summary>
/// Login-time wing snapshot. Parsing fills WingManager's shared data object. Execute then copies
/// the wing ID and level to the player, refreshes equipment and recomputes each general's YuHua
/// flag before calling LoginPush.
/// </summary>
public class RecvWingLoginPushMsg : NetMsg
{
	WingData m_data;
	public RecvWingLoginPushMsg()
	{
		m_ID = 1074;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingLoginPushMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		GameMain.m_sGameMain.m_Me.m_iWingId = m_data.m_iWingID;
		GameMain.m_sGameMain.m_Me.m_iWingLv = m_data.m_iWingLevel;
		GameMain.m_sGameMain.m_Me.UpdateEuip();
		// Each general gets m_bIsYuHua 1 when its ID appears in m_YuHuaList and 0 otherwise. With
		// the list [12, 0, 7, 0], general 7 gets 1 and general 5 gets 0.
		foreach(DataGeneral data in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
		{
			bool bExist = false;
			foreach(int iGeneralID in WingManager.Get().m_data.m_YuHuaList)
			{
				if(data.m_iGeneralId == iGeneralID)
				{
					bExist = true;
					break;
				}
			}
			
			data.m_bIsYuHua = bExist ? (byte)1 : (byte)0;
		}
		WingManager.Get().LoginPush();
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		
		// m_data aliases WingManager.Get().m_data, so every assignment below changes the manager's
		// state directly.
		m_data = WingManager.Get().m_data;
		m_data.m_i64MasterID = UnFormatInt64();
		m_data.m_iWingID = UnFormatInt();
		m_data.m_iWingLevel = UnFormatInt();
		m_data.m_iCurBless = UnFormatInt();
		m_data.m_iJinDuZhi = UnFormatInt();
		
		m_data.m_iTotalTime = UnFormatInt();
		m_data.m_iSurplusTime = UnFormatInt();
		int iLowCntTime = UnFormatInt();
		m_data.m_iLowCnt = UnFormatInt();
		
		// The list is cleared before refilling, so after parsing it holds exactly the four IDs
		// read here.
		m_data.m_YuHuaList.Clear();
		for(int i=0; i<4; i++)
		{
			int iGeneralID = UnFormatInt();
			m_data.m_YuHuaList.Add(iGeneralID);
		}
		
		string msg = UnFormatString();
		byte chat = UnFormatByte();
		
		EndUnFormat();
		
		// m_iRateCnt is set from m_iTotalTime only after the read cursor has been closed.
		m_data.m_iRateCnt = m_data.m_iTotalTime;
	}
}
/// <summary>
/// Result of a wing rank-up request. RefineWingResult defines the status codes, which
/// RecvWingLevelUpMsg also uses.
/// </summary>
public class RecvWingRankUpMsg : NetMsg
{
	public enum RefineWingResult
	{
		REFINEWING_SUCCESS				= 0,
		REFINEWING_FAILED				= 1,
		REFINEWING_NOTENOUGHMALLMONEY	= 2,
		REFINEWING_NOTENOUGHITEM		= 3,
		REFINEWING_MAXLV				= 4,
		REFINEWING_NOTENOUGHLV			= 5,
		REFINEWING_INBATTLEGROUND		= 6,
		
		/// <summary>
		/// REFINEWING_MAX follows the last code and so takes the value 7.
		/// </summary>
		REFINEWING_MAX
	}
	
	byte m_bErr;
	int m_iBless;
	int m_iCurWingID;

	public RecvWingRankUpMsg()
	{
		m_ID = 1076;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingRankUpMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		
		// Only success calls UpdateEuip. Failure updates the wing ID and the manager but leaves
		// equipment as it is.
		if(m_bErr == (byte)RefineWingResult.REFINEWING_SUCCESS)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10366), 0);
			GameMain.m_sGameMain.m_Me.m_iWingId = m_iCurWingID;
			GameMain.m_sGameMain.m_Me.UpdateEuip();
			WingManager.Get().RankUp(m_iBless, m_iCurWingID, m_bErr);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_FAILED)
		{
			// The bless gain is taken against the stored value before RankUp receives the new
			// total. A stored 40 and a received 55 show 15 in the formatted text.
			int iBless = m_iBless - WingManager.Get().m_data.m_iCurBless;
			GameMain.m_sGameMain.m_Me.m_iWingId = m_iCurWingID;
			WingManager.Get().RankUp(m_iBless, m_iCurWingID, m_bErr);
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10367), iBless), 0);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_MAXLV)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10368), 0);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_NOTENOUGHITEM)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10152), 0);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_NOTENOUGHLV)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10154), 0);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_NOTENOUGHMALLMONEY)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10153), 0);
		}
		else if(m_bErr == (byte)RefineWingResult.REFINEWING_INBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10371), 0);
		}
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		m_bErr = (byte)UnFormatByte();
		m_iBless = (int)UnFormatInt();
		m_iCurWingID = (int)UnFormatInt();
		
		EndUnFormat();
	}
}
/// <summary>
/// Sets SkillManager's wing skill range ratio from a single integer.
/// </summary>
public class RecvWingSkillRangeMsg : NetMsg
{
	float ratio;
	
	public RecvWingSkillRangeMsg()
	{
		m_ID = 1092;
		m_MsgLen = 0;
		m_Secret = 0x243;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingSkillRangeMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		
		SkillManager.Get().m_wingSkillRangeRatio = ratio;
	}
	
	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		// The ratio arrives as an integer percentage, so 150 becomes 1.5. The float cast happens
		// before dividing, so 125 gives 1.25 rather than 1.
		ratio = (float)UnFormatInt() / 100;
		
		EndUnFormat();
	}
}
/// <summary>
/// YuHua result. The parser replaces the manager's YuHua list whatever the status, and Execute
/// recomputes the general flags only on status 0.
/// </summary>
public class RecvWingYuHuaMsg : NetMsg
{
	byte m_bErr;
	int m_TotalTime;
	int m_SurplusTime;
	
	public RecvWingYuHuaMsg()
	{
		m_ID = 1080;
		m_MsgLen = 0;
		m_Secret = 0x7B;
	}
	
	override public NetMsg Clone()
	{
		return new RecvWingYuHuaMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
		
		// Statuses 1 to 4 only show text, and any other nonzero value does nothing.
		if(m_bErr == 0)
		{
			WingManager.Get().PartnerYuHua(m_TotalTime);
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10375), 0);
			
			foreach(DataGeneral data in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
			{
				bool bExist = false;
				foreach(int iGeneralID in WingManager.Get().m_data.m_YuHuaList)
				{
					if(data.m_iGeneralId == iGeneralID)
					{
						bExist = true;
						break;
					}
				}
				
				data.m_bIsYuHua = bExist ? (byte)1 : (byte)0;
			}
		}
		else if(m_bErr == 1)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10376), 0);
		}
		else if(m_bErr == 2)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10377), 0);
		}
		else if(m_bErr == 3)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10378), 0);
		}
		else if(m_bErr == 4)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10379), 0);
		}
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		m_bErr = (byte)UnFormatByte();
		// This clear-and-refill runs for every status byte, failures included, because it happens
		// during parsing.
		WingManager.Get().m_data.m_YuHuaList.Clear();
		for(int i=0; i<4; i++)
		{
			int iGeneralID = UnFormatInt();
			WingManager.Get().m_data.m_YuHuaList.Add(iGeneralID);
		}
		m_TotalTime = (int)UnFormatInt();
		
		EndUnFormat();
	}
}
//许愿返回
public class RecvWishPartnerMsg : NetMsg
{
    public RecvWishPartnerMsg()
    {
        m_ID = 1187;
        m_MsgLen = 0;
        m_Secret = 0x7B; 
    }
    override public NetMsg Clone()
    {
        return new RecvWishPartnerMsg();
    }
    override public void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealMsg();
    }
    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
		
		int iGeneralID = (int)UnFormatInt();
		// The partner is handed to WishPoolManager during parsing, before EndUnFormat, so the
		// update has already happened when Execute runs.
		WishPoolManager.Get().SetPartner(iGeneralID);
		
        EndUnFormat();
    }
	//处理数据
	private void DealMsg()
	{
	}
}
/// <summary>
/// Result of claiming an activity stage award.
/// </summary>
public class RecvYunYingAwardMsg : NetMsg
{
    private int iActivityId;
    private byte iStageId;
    private byte iErrorId;
    public RecvYunYingAwardMsg()
	{
		m_ID = 976;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
	override public NetMsg Clone()
	{
		return new RecvYunYingAwardMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
        // A zero iErrorId shows one text. Any nonzero value shows another, marks the stage as
        // GOTAWARD and refreshes the activity state.
        if (iErrorId == 0)
        {
            ScreenFlowWordMgr.Get().Add(10175);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(10050);
            // The activity must already be in m_activityDic from RecvYunYingInfoMsg, because the
            // dictionary indexer throws KeyNotFoundException for an unknown ID.
            ActivityYYNewManager.Get().m_yynewData.m_activityDic[this.iActivityId].m_stageAward[this.iStageId].m_awardState = MarketActivityStageStateNew.GOTAWARD;
            ActivityYYNewManager.Get().UpdateActivityState();
        }
     }
 
    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iActivityId=UnFormatInt();
        iStageId = UnFormatByte();
        iErrorId=UnFormatByte();
        EndUnFormat();
    }
}

/// <summary>
/// Full activity list. Parsing rebuilds the manager's activity dictionary and ID list and collects
/// each activity's raw stage award strings. Execute converts those strings into stage award data
/// for each activity and refreshes the activity UI.
/// </summary>
public class RecvYunYingInfoMsg : NetMsg
{
    // 阶段奖励状态列表
    List<string[]> stageAwardList = new List<string[]>();

	public RecvYunYingInfoMsg()
	{
		m_ID = 972;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
	override public NetMsg Clone()
	{
		return new RecvYunYingInfoMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
        for (int i = 0; i < ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Count; i++)
        {
            ActivityYYNew theActivity;
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.TryGetValue(ActivityYYNewManager.Get().m_yynewData.m_activityIdList[i], out theActivity);
            if (theActivity != null)
            {
                // stageAwardList[i] is paired with m_activityIdList[i]. An ID with no dictionary
                // entry is skipped, but its index still advances.
                theActivity.m_stageAward = ActivityYYNewManager.Get().TransferStageAward(theActivity.m_iActivityId, stageAwardList[i]);
            }
        }
        ActivityYYNewManager.Get().UpdateActivityUI(true);
        MainManager.Get().SetHuoDong();
     }
 
    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Existing activities are dropped before rebuilding, so an activity missing from this
        // message disappears from the client.
        ActivityYYNewManager.Get().m_yynewData.m_activityDic.Clear();
        ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Clear();
        ActivityYYNewManager.Get().m_yynewData.m_iActivityCount = UnFormatInt();
        for (int i = 0; i < ActivityYYNewManager.Get().m_yynewData.m_iActivityCount; i++)
        {
            ActivityYYNew newActivity = new ActivityYYNew();
            newActivity.m_iActivityId = UnFormatInt();
            newActivity.m_activityType = (ActivityTypeNew)UnFormatInt();
            int dRemainTimes = UnFormatInt();
            int dTotalTimes = UnFormatInt();
            newActivity.m_remainDays = dRemainTimes;
            // m_remainDay is the remaining fraction: 3 remaining of 10 total gives 0.3. A total of
            // 0 yields 0 instead of the NaN or infinity that float division would give.
            newActivity.m_remainDay = dTotalTimes != 0 ? (float)dRemainTimes / (float)dTotalTimes : 0f;
            newActivity.m_strTitle = UnFormatString();
            newActivity.m_strBeginDate = UnFormatString();
            newActivity.m_strEndDate = UnFormatString();
            // Angle brackets are turned into square brackets, so "<b>" becomes "[b]".
            newActivity.m_strContent = UnFormatString().Replace("<", "[");
            newActivity.m_strContent = newActivity.m_strContent.Replace(">", "]");

            // The number of stage strings read per activity comes from the client's m_MaxStage,
            // not from the message. It must equal the sender's stage count or every later read
            // shifts, and m_strParam must have at least that many slots.
            int iMaxStage = ActivityYYNewManager.Get().m_yynewData.m_MaxStage;
            string[] strStageAward = new string[iMaxStage];
            for (int j = 0; j < iMaxStage; j++)
            {
                strStageAward[j] = UnFormatString();
                newActivity.m_strParam[j] = UnFormatString();
            }
            stageAwardList.Add(strStageAward);


            newActivity.m_strRemark1 = UnFormatString();
            newActivity.m_strRemark2 = UnFormatString().Replace("<", "[");
            newActivity.m_strRemark2 = newActivity.m_strRemark2.Replace(">", "]");
            // Dictionary.Add throws ArgumentException if the same activity ID appears twice in one
            // message.
            ActivityYYNewManager.Get().m_yynewData.m_activityDic.Add(newActivity.m_iActivityId, newActivity);
            ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Add(newActivity.m_iActivityId);
        }


        EndUnFormat();
    }
}

/// <summary>
/// Updates purchase days, expense days and per-stage award states for activities already known from
/// RecvYunYingInfoMsg, then refreshes the activity state.
/// </summary>
public class RecvYunYingStateMsg : NetMsg
{
	public RecvYunYingStateMsg()
	{
		m_ID = 974;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
	override public NetMsg Clone()
	{
		return new RecvYunYingStateMsg();
	}
		
	override public void Execute( byte[] Data, int Index, int Cnt )
	{		
		UnFomatMsg(Data, Index, Cnt);
        ActivityYYNewManager.Get().UpdateActivityState();
     }
 
    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        int iActivityCount = UnFormatInt();

		for(int i = 0; i < iActivityCount; ++i)
		{
			int iActivityId = UnFormatInt();
			ActivityYYNew act = null;

			// For an unknown activity ID, the two integers and m_MaxStage bytes are still read and
			// dropped, so the read position stays aligned for the next activity.
			if(!ActivityYYNewManager.Get().m_yynewData.m_activityDic.TryGetValue(iActivityId, out act))
            {
				UnFormatInt();
				UnFormatInt();

				for(int j = 0; j < ActivityYYNewManager.Get().m_yynewData.m_MaxStage; ++j)
            	{
                	UnFormatByte();
				}
               
                continue;
			}
			act.m_iPurchaseeDays = UnFormatInt();
			act.m_iExpenseDays = UnFormatInt();
			for (int j = 0; j < ActivityYYNewManager.Get().m_yynewData.m_MaxStage; j++)
			{
				// A stage with no award entry still consumes its byte, for the same alignment
				// reason.
				if (act.m_stageAward[j] == null)
				{
					UnFormatByte();
					continue;
				}

				ActivityYYNewManager.Get().m_yynewData.m_activityDic[iActivityId].m_stageAward[j].m_awardState = (MarketActivityStageStateNew)UnFormatByte();
			}
		}
        EndUnFormat();
    }

}
/// <summary>
/// List of meditating player copies. Each parsed entry becomes a new ObjFenShen that is set up and
/// then put into meditation with DaZuo.
/// </summary>
public class RecvZazenPlayerListMsg : NetMsg
{
	public int m_PlayerCount;
	public List<FenShenInfo> m_EquipInfoList;


	// 构造函数
	public RecvZazenPlayerListMsg()
	{
		m_ID = 943;
		m_MsgLen = 0;
		m_Secret = 0x237;
	}

	override public NetMsg Clone()
	{
		return new RecvZazenPlayerListMsg();
	}

	override public void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg(Data, Index, Cnt);

		foreach (FenShenInfo Sheying in m_EquipInfoList)
		{
			ObjFenShen FenShen = new ObjFenShen();
			FenShen.m_PlayerData.m_Class = Sheying.m_Class;
			FenShen.m_PlayerData.m_Gender = Sheying.m_Gender;
			FenShen.m_PlayerData.m_Level = (short) Sheying.m_Level;
            FenShen.m_PlayerData.m_VipLevel = Sheying.m_VipLevel;
			FenShen.m_PlayerData.m_Rank = Sheying.m_Rank;
			// Class, gender, level, VIP level, rank, birth position, direction and name are all
			// set before Init. CreateName, UpdateEuip and DaZuo run after it.
			FenShen.SetBorn(Sheying.m_Pos);
			// The decoded direction is applied as a rotation angle about the Y axis.
			FenShen.SetDirection( new Vector3 (0, Sheying.m_Dir , 0) );
			FenShen.m_PlayerData.m_Name = Sheying.m_Name;
			FenShen.Init();
			FenShen.CreateName();
			FenShen.UpdateEuip();
			FenShen.DaZuo(0);
		}
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt );
		UnFormatHead();

		m_PlayerCount = (int)UnFormatInt();
		m_EquipInfoList = new List<FenShenInfo>();

		for( int i = 0; i < m_PlayerCount; ++i)
		{
			FenShenInfo Info;
			Info = new FenShenInfo();
			Info.m_Class = UnFormatByte();
			Info.m_Gender = UnFormatByte();
			Info.m_Name = UnFormatString();
			// Coordinates arrive as fixed-point integers with 1/1024 precision, measured from a
			// scene corner. With a scene width of 200, HalfWidth is 100, and 153600 decodes to 150
			// - 100 = 50. The height (y) gets no offset.
			float HalfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
			float HalfHeight= 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
			Info.m_Pos.x = (float)UnFormatInt() / 1024 - HalfWidth;
			Info.m_Pos.z = (float)UnFormatInt() / 1024 - HalfHeight;
			Info.m_Pos.y = (float)UnFormatInt() / 1024 ;
			Info.m_Dir = (float)UnFormatInt() / 1024;
			Info.m_Level = (int)UnFormatInt();
			Info.m_VipLevel = (int)UnFormatInt();
			// Exactly six equipment integers follow each entry's VIP level.
			Info.m_EquipList = new int[ 6 ];
			for(int d = 0; d < Info.m_EquipList.Length; ++d)
			{
				Info.m_EquipList[d] = (int)UnFormatInt();
			}
			Info.m_Rank = UnFormatByte();
			Info.m_WingID = UnFormatInt();
			m_EquipInfoList.Add(Info);
		}
		EndUnFormat();
	}
}

/// <summary>
/// 连续登陆活动信息
/// </summary>
public class RevGETSERIESLOGINAWARDRES : NetMsg
{
    byte seriesId;
    byte awardState;
    public RevGETSERIESLOGINAWARDRES()
    {
        m_ID = 1102;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    override public NetMsg Clone()
    {
        return new RevGETSERIESLOGINAWARDRES();
    }

    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        seriesId = UnFormatByte();
        awardState = UnFormatByte();
        EndUnFormat();
    }

    override public void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Nothing happens until RevSERIESLOGINAWARDSTATE has filled conditionData.
        if (RoadToWestBoardManager.conditionData.Count == 0)
        {
            return;
        }
        if (awardState == 1)
        {
            // Series IDs are 1-based positions in conditionData, so seriesId 3 updates element 2.
            // An award state of 1 sets the series state to 2, and other values change nothing.
            RoadToWestBoardManager.conditionData[seriesId - 1].seriseState = 2;
            RoadToWestBoardManager.Get().updateUIOnDay(seriesId);
        }
    }
}
/// <summary>
/// Full consecutive-login state. It rebuilds RoadToWestBoardManager.conditionData and opens the
/// board if clickToShow was set.
/// </summary>
public class RevSERIESLOGINAWARDSTATE : NetMsg
{
    public RevSERIESLOGINAWARDSTATE()
    {
        m_ID = 1098;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    override public NetMsg Clone()
    {
        return new RevSERIESLOGINAWARDSTATE();
    }

    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        // The clear runs before parsing starts, so the list is rebuilt from scratch for each
        // message.
        RoadToWestBoardManager.conditionData.Clear();
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte seriseNum = UnFormatByte();
        for (int i = 0; i < seriseNum; i++)
        {
            byte seriseId = UnFormatByte();
            byte seriseState = UnFormatByte();
            byte conditionNum = UnFormatByte();
            SeriseLoginData data = new SeriseLoginData();
            // The entry is added before its fields are filled. Because the list holds the
            // reference, the later assignments are seen through the list.
            RoadToWestBoardManager.conditionData.Add(data);
            data.seriseId = seriseId;
            data.seriseState = seriseState;
            // Each series carries its own count of (condition ID, state) byte pairs.
            for (int j = 0; j < conditionNum; j++)
            {
                byte conditionId = UnFormatByte();
                byte conditionState = UnFormatByte();
                data.conditionData.Add(new Pair<byte, byte>(conditionId, conditionState));
            }
        }
        EndUnFormat();
    }

    override public void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // clickToShow acts once: it is reset before showing, so a later state message does not
        // reopen the board.
        if (RoadToWestBoardManager.clickToShow)
        {
            RoadToWestBoardManager.clickToShow = false;
            RoadToWestBoardManager.Get().Show(true);
        }

    }
}
/// <summary>
/// Updates one condition's state inside one series, then refreshes that day's UI.
/// </summary>
public class RevSERIESLOGINCONDITIONSTATE : NetMsg
{
    byte seriesId;
    byte conditionId;
    byte conditionState;
    public RevSERIESLOGINCONDITIONSTATE()
    {
        m_ID = 1100;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    override public NetMsg Clone()
    {
        return new RevSERIESLOGINCONDITIONSTATE();
    }

    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        seriesId = UnFormatByte();
        conditionId = UnFormatByte();
        conditionState = UnFormatByte();
        EndUnFormat();
    }

    override public void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (RoadToWestBoardManager.conditionData.Count == 0)
        {
            return;
        }
        // Uses the same 1-based indexing as RevGETSERIESLOGINAWARDRES, so seriesId 1 reads element
        // 0.
        SeriseLoginData theSerise = RoadToWestBoardManager.conditionData[seriesId - 1];
        // The first pair with a matching condition ID is changed in place. If none matches, no
        // pair changes, but the day UI is still refreshed.
        foreach (Pair<byte, byte> aPair in theSerise.conditionData)
        {
            if (aPair.first == conditionId)
            {
                aPair.second = conditionState;
                break;
            }
        }
        RoadToWestBoardManager.Get().updateUIOnDay(seriesId);
    }
}
public class RevSERIESLOGINDAYS : NetMsg
{
    byte loginDay;
    public RevSERIESLOGINDAYS()
    {
        m_ID = 1105;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    override public NetMsg Clone()
    {
        return new RevSERIESLOGINDAYS();
    }

    override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        loginDay = UnFormatByte();
        EndUnFormat();
    }

    override public void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Stores the parsed login day on the board manager instance.
        RoadToWestBoardManager.Get().LoginDay = loginDay;

    }
}

/// <summary>
/// 功能：技能数据，当地图载入时，服务器用此协议告诉客户端当前拥有的技能数据
/// </summary>
public class SKillInfoMsg : NetMsg
{
    public int skillID;

    public int slotID;

    public SKillInfoMsg()
    {
        m_ID = 311;
        m_MsgLen = 0;
        m_Secret = 0x165;
    }

    override public NetMsg Clone()
    {
        return new SKillInfoMsg();
    }

    override public void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
        
        // Each message carries one skill, which is added into the given slot.
        SkillManager.Get().AddSkill( skillID, slotID );
    }

    override public void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt);
        UnFormatHead();

        skillID  = (int)UnFormatInt();

        slotID  = (int)UnFormatInt();

        EndUnFormat();
    }
}

/// <summary>
/// 让NPC进行战斗
/// </summary>
public class SPCAttackMsg : NetMsg
{
	/// <summary>
	/// GUID of the attacking object, resolved as an ObjMonster in Execute.
	/// </summary>
	public Int64 m_GUID;
	public Int64 m_NPCGUID;
	public byte m_Type;
	public Vector3 m_Pos;

	public SPCAttackMsg()
	{
		m_ID = 80;
		m_MsgLen = 0;
		m_Secret = 0x237;
	}

	/// <summary>
	/// Inverse of UnFomatMsg: positions are shifted by half the scene size and scaled by 1024. In a
	/// scene 200 wide, x = 50 becomes (50 + 100) * 1024 = 153600, and the int cast truncates
	/// anything finer than 1/1024.
	/// </summary>
	override public byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();

		FormatInt64(m_GUID);
		FormatInt64(m_NPCGUID);

		FormatByte((byte)m_Type);

		float HalfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float HalfHeight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		FormatInt((int)((m_Pos.x + HalfWidth) * 1024));
		FormatInt((int)((m_Pos.z + HalfHeight) * 1024));
		FormatInt((int)(m_Pos.y * 1024));

		return EndFormat();
	}
	override public NetMsg Clone()
	{ 
		return new SPCAttackMsg(); 
	}

	override public void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		// Both GUIDs must resolve to ObjMonster instances. If either is missing or is another
		// type, the message is dropped.
		ObjMonster AI = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
		if (AI == null)
		{
			return;
		}
		
		ObjMonster TargetPC = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
		if (TargetPC == null)
		{
			return;
		}
		// The attack command is constructed here, and the instance is not kept.
		new AICommond_Attack(AI, TargetPC);
	}

	override public void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		// Read order mirrors FomatMsg: the two GUIDs, the type byte, then x, z and y.
		m_GUID = UnFormatInt64();
		m_NPCGUID = UnFormatInt64();

		m_Type = (byte)UnFormatByte();

		float HalfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float HalfHeight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		m_Pos.x = (float)UnFormatInt() / 1024 - HalfWidth;
		m_Pos.z = (float)UnFormatInt() / 1024 - HalfHeight;
		m_Pos.y = (float)UnFormatInt() / 1024;

		EndUnFormat();
	}
}
