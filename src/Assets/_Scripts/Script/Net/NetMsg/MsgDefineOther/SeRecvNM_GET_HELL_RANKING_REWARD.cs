/*
 * Claims the hell ranking reward and handles the reply. FomatMsg sends a fixed byte 1. Execute
 * parses one result byte into the private enum and passes it to DealMsg, which updates the reward
 * UI.
 */
using System;

public class SeRecvNM_GET_HELL_RANKING_REWARD : NetMsg
{
	/// <summary>
	/// Values follow declaration order, 0 to 3, and must match the byte the server sends.
	/// </summary>
	private enum GetHellRankingRewardRes
	{
		GET_HELL_REWARD_SUC,			//领取成功
		GET_HELL_REWARD_NOT_IN_RANKING,	//没有排名，无法领奖
		GET_HELL_REWARD_HAS_GET,		//已经领取
		GET_HELL_REWARD_MAX
	};
	
	GetHellRankingRewardRes error;
	
	
	public SeRecvNM_GET_HELL_RANKING_REWARD()
	{
		m_ID     = 1050;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(1);		
		return NetMsg.EndFormat();
	}
	
	public override NetMsg Clone()
	{
		return new SeRecvNM_GET_HELL_RANKING_REWARD();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		DealMsg();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		error = (GetHellRankingRewardRes)NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
	
	/// <summary>
	/// Whatever the result, this turns off the reward button of each non-null row while the board
	/// is shown and clears the award state. It then shows a notice only for success or not-ranked.
	/// </summary>
	private void DealMsg()
	{
		if(HellHonourManager.Get().m_Broad != null && HellHonourManager.Get().m_Broad.gameObject.active && 
			HellHonourManager.Get().m_MePlayerData != null)
		{
			for(int i = 0;i< HellHonourManager.Get().m_MePlayerData.Length;i++)
			{
				if(HellHonourManager.Get().m_MePlayerData[i] != null)
				{
					HellHonourManager.Get().m_MePlayerData[i].SetRewardButtonState(false);
				}
			}
		}
		
		HellHonourManager.Get().SetAwardState(false);
		switch(error)
		{
		case GetHellRankingRewardRes.GET_HELL_REWARD_SUC:
			ScreenFlowWordMgr.Get().Add(12576);//领取成功
			break;
		case GetHellRankingRewardRes.GET_HELL_REWARD_NOT_IN_RANKING:
			ScreenFlowWordMgr.Get().Add(12578);//未能成功领取
			break;
		case GetHellRankingRewardRes.GET_HELL_REWARD_HAS_GET:
			break;
		}
	}
}
