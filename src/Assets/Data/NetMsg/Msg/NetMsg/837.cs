/*
 * Handles the reply to claiming a VIP privilege reward, an error byte followed by a flag int. On
 * success it shows text 10050, stores the new flag on the player and lets the VIP board react. The
 * already-claimed code shows text 20008, and any other code shows nothing.
 */
using UnityEngine;
using System;

//<summary>
//领取vip特权奖励返回
//</summary>
public class RecvGetVipAwardMsg : NetMsg
{
	public RecvGetVipAwardMsg()
	{
		m_ID = ( short )NetMsgID.RECVGET_VIP_AWARD_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvGetVipAwardMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        if (m_err == 0)
        {
            ScreenFlowWordMgr.Get().Add(10050);
            // The flag is written only on success, so a failed claim keeps the player's previous
            // value.
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag = m_Flag;
            VipBoardManager.Get().RecvGetVipAward();
        }
        else if (m_err == (sbyte)EMERROR.RECV_PAY_REWARD_HAS_GOT)
        {
            ScreenFlowWordMgr.Get().Add(20008);
        }
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		m_err     = NetMsg.UnFormatByte();
		m_Flag     = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}	
	
	private byte m_err ;
	private int m_Flag;
};
