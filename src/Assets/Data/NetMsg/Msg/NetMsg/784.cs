/*
 * Removes a buff from a scene object when the server says so. It reads the owner's GUID, the buff
 * id and a state time, and finds that object. It removes the buff there and refreshes a main-UI
 * button when the object is the local player.
 */
using UnityEngine;
using System;

//<summary>
//服务器通知移除buf(BufDel)
//</summary>
public class RecvDelBuffMsg : NetMsg
{
	public RecvDelBuffMsg()
	{
		m_ID = ( short )NetMsgID.REC_BUFDEL_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 567;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDelBuffMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		MyObj musterObj = ObjManager.Get().GetObjByGUID(m_MusterGUID);
		// A GUID with no matching object leaves everything unchanged.
		if (musterObj != null )
		{
			musterObj.DelBuf( m_buffID );
			// Only a buff removed from the player's own object updates the main UI button.
			if (musterObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
			{
				MainManager.Get().SetBatiBtn();
			}
		}
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		m_MusterGUID	=	NetMsg.UnFormatInt64();
		m_buffID			= 	NetMsg.UnFormatInt();
		m_StateTime			= 	NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
	
	private long m_MusterGUID;
	private int m_buffID;
	private int m_StateTime;
};
