/*
 * Updates dan guard battle progress. The current wave number and total wave count are parsed into
 * the cover manager's data. The monster label is then refreshed, and the state panel opens in the
 * dan house map if not already open.
 */
using UnityEngine;
using System;

//<summary>
//89.	服务器发送堕神殿战场状态（RecvDanGuardStateMsg）
//</summary>
public class RecvDanGuardStateMsg : NetMsg
{
	public RecvDanGuardStateMsg()
	{
		m_ID = ( short )NetMsgID.RecvDanGuardState_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDanGuardStateMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        DanGuardStateManager.Get().UpdateMonsterLabel();
        // Outside the dan house map the label still updates, but no panel opens.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE && !DanGuardStateManager.Get().m_isOpen)
        {
            DanGuardStateManager.Get().Show(true);
        }
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();

		DanGuardCoverManager.Get().m_danGuardData.m_iCurrentWaveNO = NetMsg.UnFormatInt();
		DanGuardCoverManager.Get().m_danGuardData.m_iTotalWaveCount = NetMsg.UnFormatInt();

		NetMsg.EndUnFormat();
	}	
};
