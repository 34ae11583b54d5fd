/*
 * Signals an unclaimed dan guard stage reward for today. Parsing writes the current stage number
 * and prize level straight into the prepare manager's data. Execute then queues the prize manager
 * for display and sets its stage-prize flag.
 */
using UnityEngine;
using System;

//<summary>
//服务器发送玩家当天未领取堕神殿关卡奖励(RecvDanGuardStageAwardMsg)
//</summary>
public class RecvDanGuardStageAwardMsg : NetMsg
{
	public RecvDanGuardStageAwardMsg()
	{
		m_ID = ( short )NetMsgID.RecvDanGuardStageAwardMsg_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDanGuardStageAwardMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        // Adds without a duplicate check, so each message appends another entry.
        DanGuardPrizeManager.Get().m_danGuardData.m_NeedShowUI.Add(DanGuardPrizeManager.Get());
        DanGuardPrizeManager.Get().hasstageprize = true;
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		
        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
        data.m_iCurrentStageNo = NetMsg.UnFormatInt();//当前关卡编号
        data.m_iPrizeLevel = NetMsg.UnFormatInt();//当前关卡可领取的奖励等级

		NetMsg.EndUnFormat();
	}	
};
