using UnityEngine;

/// <summary>
/// Handles the reply to claiming a LeiJiLogin reward. On success the flag from the message replaces
/// LeiJiLoginManager's flag and the view is refreshed. The not-enough-days, out-of-date and
/// already-claimed results show texts 12618, 12617 and 12619.
/// </summary>
public class RecvLeiJiLoginGetAwardMsg : NetMsg
{
    /// <summary>
    /// Values count from 0, so result byte 0 is success, and byte 4 (GET_REWARD_MAX) matches no
    /// branch and shows nothing.
    /// </summary>
    private enum GetRewardRes
    {
        GET_REWARD_SUC,
        GET_REWARD_HAS_GET,
        GET_REWARD_NOT_ENOUGH_DAYS,
        GET_REWARD_OUT_OF_DATE,
        GET_REWARD_MAX,
    };

	 int  flag;
    byte m_res = (byte)GetRewardRes.GET_REWARD_HAS_GET;

    public RecvLeiJiLoginGetAwardMsg()
	{
		m_ID = 1095;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
    public override NetMsg Clone()
	{
		return new RecvLeiJiLoginGetAwardMsg();   
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
    	
        if (m_res == (byte)GetRewardRes.GET_REWARD_SUC)
        {
            LeiJiLoginManager.Get().m_iFlag = flag;
            LeiJiLoginManager.Get().Refresh();
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_NOT_ENOUGH_DAYS)
        {
            ScreenFlowWordMgr.Get().Add(12618);
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_OUT_OF_DATE)
        {
            ScreenFlowWordMgr.Get().Add(12617);
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_HAS_GET)
        {
            ScreenFlowWordMgr.Get().Add(12619);
        }

	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();
        m_res = NetMsg.UnFormatByte();
        // The flag is read after the result byte but is applied only on success.
        flag = NetMsg.UnFormatInt();         
       
		NetMsg.EndUnFormat();
	}
}
