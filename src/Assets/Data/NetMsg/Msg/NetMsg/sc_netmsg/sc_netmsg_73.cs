/*
 * Receives the hell-flame activity timing: a type byte, a time span int and a count short. The
 * count goes onto the activity manager, which then updates its own timer and the main UI timer.
 * FomatMsg lets the same class send only the type byte.
 */
using UnityEngine;

//<summary>
//地狱烈焰活动开始时间通知(RecvHellHuoDongTimeMsg)
//</summary>
public class RecvHellHuoDongTimeMsg : NetMsg
{
	public RecvHellHuoDongTimeMsg()
	{
		m_ID = ( short )NetMsgID.RecvHellHuoDongTimeMsg_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 567;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvHellHuoDongTimeMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        // The count is stored first, so it is already in place when SetTime and SetMainUITime run.
        HellHuoDongManager.Get().m_Cnt = m_cnt;
        HellHuoDongManager.Get().SetTime(type, timeSpan);
        HellHuoDongManager.Get().SetMainUITime(type, timeSpan);
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		type     = NetMsg.UnFormatByte();
		timeSpan     = NetMsg.UnFormatInt();
        m_cnt = NetMsg.UnFormatShort();
		NetMsg.EndUnFormat();
	}
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // Sending carries only the type; the time span and count appear only in the received form.
        NetMsg.FormatByte(this.type);
        return NetMsg.EndFormat();
    }
	
	private byte type ;
	private int timeSpan;
    private short m_cnt;
};
