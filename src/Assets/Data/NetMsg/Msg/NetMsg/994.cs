/*
 * Handles the reply to claiming a cumulative recharge gift, an error byte followed by a flag int.
 * On error 0 it shows text 10050, stores the flag on the player and lets the recharge board react.
 * The already-claimed code shows text 20008, and any other code does nothing.
 */
using UnityEngine;
using System;

//<summary>
//领取累充礼包回复(RecvGetTotalPayAwardMsg)
//</summary>
public class RecvGetTotalPayAwardMsg : NetMsg
{
	public RecvGetTotalPayAwardMsg()
	{
		m_ID = ( short )NetMsgID.GETTOTALPAYAWARDRECEIVEMSG_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvGetTotalPayAwardMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        if (m_err == 0)
        {
            ScreenFlowWordMgr.Get().Add(10050);
            // The flag is written only on success, so a failed claim keeps the previous value.
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag = m_Flag;
			LeiChongBoardManager.Get().RecvGetTotalPayAward();
        }
        else if (m_err == (sbyte)EMERROR.RECV_PAY_REWARD_HAS_GOT)
        {
            ScreenFlowWordMgr.Get().Add(20008);//您已领取完所有累充奖励！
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
