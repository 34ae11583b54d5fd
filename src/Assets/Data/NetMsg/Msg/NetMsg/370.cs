/*
 * Receives a dynamic announcement, a one-byte priority followed by a text string, and Execute
 * queues it in the announcement manager.
 */
using UnityEngine;
using System;

//<summary>
//服务器发送动态公告（RecvDynamicAfficheMsg）
//</summary>
public class RecvDynamicAfficheMsg : NetMsg
{
	public RecvDynamicAfficheMsg()
	{
		m_ID = ( short )NetMsgID.DynamicAffiche_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDynamicAfficheMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        // The byte priority widens to int, so it is always between 0 and 255.
        AfficheManager.Get().AfficheQueue( content,(int) priority );
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		// Priority is read before content, matching the wire order.
		priority     = NetMsg.UnFormatByte();
		content =NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}	
    public byte priority = 0;
	public string content ;
};
