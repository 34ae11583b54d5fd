/*
 * Pushes the hell-flame current level count. A single byte is stored on the kill manager's data,
 * and the level info panel is shown.
 */
using UnityEngine;

//<summary>
//地狱烈焰活动奖励信息推送(RecvHellHuoDongInfoMsg)
//</summary>
public class RecvHellHuoDongInfoMsg : NetMsg
{
	public RecvHellHuoDongInfoMsg()
	{
		m_ID = ( short )NetMsgID.RecvHellHuoDongInfoMsg_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 567;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvHellHuoDongInfoMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        HellJiShaManager.Get().m_data.m_iCurGuanCnt = mCurLv;
        HellJiShaManager.Get().ShowChangGuanInfo(true);
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
        // Read as one byte, so the count is limited to 0 to 255.
        mCurLv = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}	
	
	private byte mCurLv ;
};
