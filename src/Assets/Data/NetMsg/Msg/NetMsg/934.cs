/*
 * Signals a dan guard cycle reward. Parsing writes the current stage and prize level into the
 * prepare manager's data, and Execute queues the prize manager and sets hascycleprize.
 */
using UnityEngine;
using System;

//<summary>
//服务器发送堕神殿循环奖励(RecvDanGuardCycleAwardMsg)
//</summary>
public class RecvDanGuardCycleAwardMsg : NetMsg
{
	public RecvDanGuardCycleAwardMsg()
	{
		m_ID = ( short )NetMsgID.RecvDanGuardCycleAwardMsg_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDanGuardCycleAwardMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        // No duplicate check, so repeated messages append repeated entries.
        DanGuardPrizeManager.Get().m_danGuardData.m_NeedShowUI.Add(DanGuardPrizeManager.Get());
        DanGuardPrizeManager.Get().hascycleprize = true;
	}
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		
        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
        data.m_iCurrentStageNo = NetMsg.UnFormatInt();//当前关卡编号
        data.m_iPrizeLevel = NetMsg.UnFormatInt();//领取了循环奖励

		NetMsg.EndUnFormat();
	}	
};
