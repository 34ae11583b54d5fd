/*
 * Receives the server's line-switch result, a single error byte stored in m_err; Execute does
 * nothing beyond parsing it.
 */
using UnityEngine;
using System;

//<summary>
//切换分线（RecvEnterLineMsg）
//</summary>
public class RecvEnterLineMsg : NetMsg
{
	public RecvEnterLineMsg()
	{
		m_ID = ( short )NetMsgID.NET_ENTERLINE_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 567;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvEnterLineMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		m_err = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}	
	
	private byte m_err;
};
