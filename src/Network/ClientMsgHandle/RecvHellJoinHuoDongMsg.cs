/*
 * Handles the server's reply to joining the hell event. It reads one error byte after the message
 * head and shows a floating message for each of four known error codes, while success or any other
 * value shows nothing.
 */
using UnityEngine;

public class RecvHellJoinHuoDongMsg : NetMsg
{	
	byte m_err;

    public RecvHellJoinHuoDongMsg() 
	{
		m_ID = 1031;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
   public override NetMsg Clone()
	{
		return new RecvHellJoinHuoDongMsg();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
		
		if(m_err == (byte)(HellJiShaErrorType.BP_ITERROR_NOENOUPH_GOLD))
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else if(m_err == (byte)(HellJiShaErrorType.JI_SHA_ERROR_NOT_IN_TEAM))
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10054));
		}
		else if(m_err == (byte)(HellJiShaErrorType.JI_SHA_ERROR_ID_NOT_MATCH))
		{
			Table table = TableManager.Get().GetTableFrom("globalconf");
			// The minimum level is the Value column of the DiFuLv row in the globalconf table, and
			// it fills the first placeholder of text 10055.
			int minLevel = System.Convert.ToInt32(table.GetIniData("DiFuLv", "Value"));
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10055), minLevel));
		}
		else if(m_err == (byte)(HellJiShaErrorType.JI_SHA_ERROR_ON_OTHERS_TEAM))
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10056));
		}
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();
		m_err = NetMsg.UnFormatByte();

		NetMsg.EndUnFormat();
	}
}
