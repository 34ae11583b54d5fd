/*
 * Receives the server's reply to a dispatch-soldiers request. Its one result byte is stored in
 * m_iRes, and Execute does nothing beyond parsing it.
 */
using UnityEngine;
using System;

//<summary>
//服务器返回派遣士兵请求（RecvDispatchSoldiersMsg）
//</summary>
public class RecvDispatchSoldiersMsg : NetMsg
{
	public RecvDispatchSoldiersMsg()
	{
		m_ID = ( short )NetMsgID.DispatchSoldiers_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDispatchSoldiersMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		// The only body field is one byte, read right after the header.
		m_iRes     = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}	
	
	public byte m_iRes ;
};
