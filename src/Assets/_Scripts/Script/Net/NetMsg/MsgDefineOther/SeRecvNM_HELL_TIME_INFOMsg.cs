/*
 * Receives the first-layer ranking list. UnFomatMsg fills m_Datas with HellHonourData and sets the
 * local player's flags at index 0. Execute passes the list to HellHonourManager with the one-layer
 * cells, shows the board if it is active, then clears the one-layer update flag.
 */
using System;
using System.Collections;

public class SeRecvNM_HELL_TIME_INFOMsg : NetMsg
{
	ArrayList m_Datas;
	
	public SeRecvNM_HELL_TIME_INFOMsg()
	{
		m_ID     = 1049;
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
		return new SeRecvNM_HELL_TIME_INFOMsg();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		HellHonourManager.Get().SetDataShow(m_Datas,HellHonourManager.Get().m_OneLayerCellDatas);
		if(HellHonourManager.Get().m_Broad != null && HellHonourManager.Get().m_Broad.gameObject.active)
		{
			HellHonourManager.Get().Show(true);
		}
		HellHonourManager.Get().m_IsUpdateOneLayerData = false;
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		
		m_Datas = new ArrayList();
		HellHonourData	m_CellData;
		int infoNum = NetMsg.UnFormatInt();
		string playerName;
		short rankLvl;
		int score;
		int rank;
		// Reads name, rank level, score and rank byte per entry. For the local player, a zero rank
		// clears both flags at index 0 and any other rank sets them.
		for (byte i = 0; i < infoNum; i++)
		{
			playerName = NetMsg.UnFormatString();
			rankLvl = NetMsg.UnFormatShort();
			score = NetMsg.UnFormatInt();
			rank = NetMsg.UnFormatByte();
			
			if(playerName.Equals(GameMain.m_sGameMain.m_Me.GetName()))
			{
				if(rank == 0)
				{
					HellHonourManager.Get().m_IsInHonour[0] = false;
					HellHonourManager.Get().m_IsCanGetReward[0] = false;
				}
				else
				{
					HellHonourManager.Get().m_IsInHonour[0] = true;
					HellHonourManager.Get().m_IsCanGetReward[0] = true;
				}
			}
			// An unranked entry (0) goes to slot infoNum - 1, and a rank of r goes to r - 1. For
			// example, with 5 entries, 0 becomes 4 and 1 becomes 0.
			rank = rank == 0 ? infoNum - 1 : rank - 1;
			m_CellData = new HellHonourData(playerName,rankLvl,score,rank,HellHonourSceneType.HellOneLayer);
			m_Datas.Add(m_CellData);
		}
		NetMsg.EndUnFormat();
	}
	
}
