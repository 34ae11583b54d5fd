/*
 * Applies the server's dan guard status: guard state, remaining challenge times, daily and
 * all-time best stage, stage state, current stage number and a sweep flag. Execute writes these
 * onto the local player's data and the cover manager's data, then drives the UI. It clears the
 * prepare data when the activity is closed and hides the state panel outside an underway run in
 * the dan house map. For an instance it opens the god-region panel; on cooldown it requests scene
 * 8100. It ends by refreshing the cover board if open, the stage label and the main UI dan
 * indicator.
 */
using UnityEngine;
using System;
//76.	服务器发送玩家堕神殿状态（RecvDanGuardInfoMsg）
// 本消息为216.	CLAPPLYDANGUARDMSG申请堕神殿的回消息
public class RecvDanGuardInfoMsg : NetMsg
{
	public RecvDanGuardInfoMsg()	
	{
		m_ID = (short)NetMsgID.RecvDanGuardInfoMsg_ID;
		
		m_MsgLen = 0;
		m_Secret			= 123;
	}	
	public override NetMsg Clone()
	{
		return ( NetMsg)new RecvDanGuardInfoMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes = iSurplusChallengeTimes;
        GameMain.m_sGameMain.m_Me.m_Data.m_danGuardBestStage = iDailyBestStage;
        GameMain.m_sGameMain.m_Me.m_Data.m_danStageState = (enumDanStageState)iStageState;
        GameMain.m_sGameMain.m_Me.m_Data.m_danGuardState = (enumDanGuardState)iGuardState;
        GameMain.m_sGameMain.m_Me.m_Data.m_danGuardHistoryBestStage = iHistoryBestStage;
        DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo = icurStageNo;
        // UpdatePassLevel receives the all-time best stage, not the daily one.
        DanGuardCoverManager.Get().UpdatePassLevel(iHistoryBestStage);
        DanGuardCoverManager.Get().m_danGuardData.m_sweepState = (enumDanGuardSweepState)isaodang;
        if (iStageState == (byte)enumDanStageState.ACTIVITY_DANHOUSECLOSED)
        {
            DanGuardPrepareManager.Get().m_danGuardData.Clear();
        }

        // The state panel stays only when the run is underway and the current map is the dan
        // house; either condition failing hides it.
        if (iStageState != (byte)enumDanStageState.ACTIVITY_DANHOUSEUNDERWAY
            || GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            
            DanGuardStateManager.Get().Show(false);
        }

        // This branch stops auto-battle and sets the standing action before opening the god-region
        // panel with TAG_DANLUSHOUWEI.
        if (iGuardState == (byte)enumDanGuardState.DANGUARD_INSTANCE && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
        	GuajiManager.Get().ExitGuaji();
      	new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
            GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_DANLUSHOUWEI;
            GodRegionManager.Get().Show(true);
        }
        else if(iGuardState == (byte)enumDanGuardState.DANGUARD_COOLDOWN)
		{
			// On cooldown, requests scene 8100 and shows text 10113. Any other guard state skips
			// both branches.
			GameMain.m_sGameMain.RequestChangeScene( 8100,false);
			ScreenFlowWordMgr.Get().Add(10113);
		}
        // Refreshes only when the cover is flagged open and its board exists.
        if (DanGuardCoverManager.Get().m_isOpen && DanGuardCoverManager.Get().m_coverBoard != null)
        {
            DanGuardCoverManager.Get().m_coverBoard.UpdateUI();
        }

        DanGuardStateManager.Get().UpdateStageLabel();

        MainManager.Get().SetDan();
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();

        // Read order is byte, int, int, byte, int, int, byte and must match the wire exactly.
        iGuardState = NetMsg.UnFormatByte();
        iSurplusChallengeTimes = NetMsg.UnFormatInt();
        iDailyBestStage = NetMsg.UnFormatInt();
        iStageState = NetMsg.UnFormatByte();
        iHistoryBestStage = NetMsg.UnFormatInt();
        icurStageNo = NetMsg.UnFormatInt();
        isaodang   = NetMsg.UnFormatByte();

		NetMsg.EndUnFormat();
	}
	
	private byte 	iGuardState;
	private int     iSurplusChallengeTimes;
	private int     iDailyBestStage;
	private byte    iStageState;
    private int iHistoryBestStage;
    private int icurStageNo;
    private byte isaodang;
};
