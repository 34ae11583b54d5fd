/*
 * Reacts to the server's logout notice for a role. It reads a 64-bit role id and a login address
 * string. If the id matches the local player's GUID, the player is flagged as kicked.
 */
using UnityEngine;
using System;

//<summary>
//通知玩家登出
//</summary>
public class RecvGameLogoutMsg : NetMsg
{
	public RecvGameLogoutMsg()
	{
		m_ID = ( short )NetMsgID.GAMELOGOUT_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 789;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvGameLogoutMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		//黑白号冲突	
		if(roleid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
        	GameMain.m_sGameMain.m_Me.m_bkicked = true;
        }
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		roleid     = NetMsg.UnFormatInt64();
		loginip = NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}
	
	public long roleid;
	public string loginip;
};
