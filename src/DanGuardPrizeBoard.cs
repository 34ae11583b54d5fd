/*
 * Prize panel for the guard mode. Start registers it with DanGuardPrizeManager, loads three
 * tables, skins its sprites from the shared atlas, attaches a BagItemBroad to each prize slot and
 * then asks the manager to show it. SetStagePrize reads the manager's current stage and prize
 * level and chooses the stage table or the cycle table. It scales exp and money by the prize-level
 * multipliers, doubles everything when the buff is set, and fills four item slots. The tables are
 * only loaded in Start, so SetStagePrize needs Start to have run first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class DanGuardPrizeBoard : MonoBehaviour 
{
	public UISprite fengexianSprite;
	public UISprite closeSprite;
	public UISprite huawendituSprite;
	public UISprite tagSprite;
	public List<UISprite> bgList = new List<UISprite>();
	public List<GameObject> m_prizeItemList = new List<GameObject>();
	public UILabel m_TipsLabel;
	public UILabel m_expLabel;
	public UILabel m_goldLabel;
	
	/// <summary>
	/// The stage and cycle tables are looked up by stage number, and the prize-times table by prize
	/// level.
	/// </summary>
	private Table m_stagePrizeTable;
	private Table m_cyclePrizeTable;
	private Table m_prizeTimesTable;
	
	void Start()
	{
		// This is set before Show(true) at the end of Start, so the manager already holds this
		// board when it is shown.
		DanGuardPrizeManager.Get().m_prizeBoard = this;
		GameUI.Get().m_GameList.Add(DanGuardPrizeManager.Get());
		
		m_stagePrizeTable = TableManager.Get().GetTableFrom("stages");
		m_cyclePrizeTable = TableManager.Get().GetTableFrom("cycleprize");
		m_prizeTimesTable = TableManager.Get().GetTableFrom("prizetimes");
		
		
		for(int i = 0;i<bgList.Count;i++)
		{
			bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
			bgList[i].spriteName = "bg";
			// Backgrounds whose object name contains a 1 or a 2 get the second background colour;
			// all others get the first.
			if(bgList[i].name.Contains("1") || bgList[i].name.Contains("2"))
			{
				bgList[i].color = GameUI.Get().m_BGColor2;
				
			}
			else
			{
				bgList[i].color = GameUI.Get().m_BGColor1;

			}
		}
		
		fengexianSprite.atlas = GameUI.Get().m_PubBGAtlas;
		fengexianSprite.spriteName = "fengexian";
		closeSprite.atlas = GameUI.Get().m_PubBGAtlas;
		closeSprite.spriteName = "guanbi";
		huawendituSprite.atlas = GameUI.Get().m_PubBGAtlas;
		huawendituSprite.spriteName = "huanwenditu";
		tagSprite.atlas = GameUI.Get().m_PubBGAtlas;
		tagSprite.spriteName = "tag1";
		for(int i = 0;i<m_prizeItemList.Count;i++)
		{
			// The name and count labels are siblings of each slot, so they are found through the
			// slot's parent.
			BagItemBroad bib = m_prizeItemList[i].AddComponent<BagItemBroad>();
			bib.m_NameLabel = bib.transform.parent.FindChild("Name Label").GetComponent<UILabel>();
			bib.m_countLabel = bib.transform.parent.FindChild("Count Label").GetComponent<UILabel>();
			
		}
		
		DanGuardPrizeManager.Get().Show(true);
		SetFont();
		
		
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}
	
	public void SetStagePrize(bool iscycle)
	{
		
		string stage = DanGuardPrizeManager.Get().m_danGuardData.m_iCurrentStageNo.ToString();
		string prizelevel = DanGuardPrizeManager.Get().m_danGuardData.m_iPrizeLevel.ToString();
		
		Table pTable = null;
		if(!iscycle)
		{
			pTable = m_stagePrizeTable;
			m_TipsLabel.text = GameUI.Get().GetDicText(12501);
		}
		else
		{
			pTable = m_cyclePrizeTable;
			m_TipsLabel.text = string.Format(GameUI.Get().GetDicText(12502), stage);
		}
		
		// The buff doubles the exp, the money and every item count below.
		int times = 1;
		if(DanGuardPrizeManager.Get().m_danGuardData.bBuff){
			times = 2;
		}
		
		// Rounding comes before the doubling. Example: exp 150 with expTimes 3 gives 450, and 900
		// when the buff is on.
		m_expLabel.text = ((Mathf.RoundToInt((float)(System.Convert.ToDouble(pTable.GetIniData(stage, "exp")) 
			* System.Convert.ToInt32(m_prizeTimesTable.GetIniData(prizelevel, "expTimes")))))*times).ToString();
		
		m_goldLabel.text = ((Mathf.RoundToInt((float)(System.Convert.ToDouble(pTable.GetIniData(stage, "money")) 
			* System.Convert.ToInt32(m_prizeTimesTable.GetIniData(prizelevel, "moneyTimes")))))*times).ToString();
		
		
		// Slots 1 to 4 read columns prize1..prize4 and count1..count4 of the stage row. A slot
		// whose id gives no Item is not refreshed and keeps what it showed before.
		for(int i = 0;i<4;i++)
		{
			BagItemBroad bib = m_prizeItemList[i].GetComponent<BagItemBroad>();
			if(bib!= null){
				Item item = Item.GetItem(System.Convert.ToInt32( pTable.GetIniData(stage,"prize"+ (i+1).ToString())),0);
				if(item != null)
				{
					item.attribute_normal.count = System.Convert.ToInt32(pTable.GetIniData(stage,"count"+ (i+1).ToString()))*times;
					bib.Refresh(item);
				}
			}
		}
		
		// Sent through the slots' common grandparent, so every label under the prize area gets
		// size 22.
		m_prizeItemList[0].transform.parent.parent.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
	
	void Close()
	{
		DanGuardPrizeManager.Get().Show(false);
	}
	
	
	
}
