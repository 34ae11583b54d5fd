/*
 * Result panel for a successful guard run. Start registers it with DanGuardSuccessManager, skins
 * its sprites, fills the UI once and sets fonts. UpdateUI takes its values from
 * DanGuardPrepareManager's data, not from the success manager, and turns each 0..100 value into a
 * slider fraction and a percent label.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class DanGuardSuccessBoard : MonoBehaviour 
{
	public UISprite fengexianSprite;
	public UISprite closeSprite;
	public UISprite huawendituSprite;
	public UISprite tagSprite;
	public List<UISprite> bgList = new List<UISprite>();
	public UISlider m_danLifeSlider;
	public UISlider m_roleLifeSlider;
	public UISlider m_roleRageSlider;
	public UILabel m_danLifeLabel;
	public UILabel m_roleLifeLabel;
	public UILabel m_roleRageLabel;
	public UILabel m_supplyLabel;

	void Start()
	{
		DanGuardSuccessManager.Get().m_successBoard = this;
		GameUI.Get().m_GameList.Add(DanGuardSuccessManager.Get());
		
		for(int i = 0;i<bgList.Count;i++)
		{
			bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
			bgList[i].spriteName = "bg";
			// Backgrounds whose name contains a 1 or a 2 get the second colour; the others get the
			// first.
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
		
		UpdateUI();
		SetFont();
		
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}
	
	public void UpdateUI()
	{
		DanGuardData pData = DanGuardPrepareManager.Get().m_danGuardData;
		
		// Example: house life 40 sets the slider to 0.4 and the label to "40%"; role life and rage
		// map the same way.
		m_danLifeSlider.sliderValue = pData.m_iDanHouseLife*1.0f / 100;
		m_roleLifeSlider.sliderValue = pData.m_iRoleLife*1.0f / 100;
		m_roleRageSlider.sliderValue = pData.m_iRoleRage*1.0f / 100;
		
		m_danLifeLabel.text = (pData.m_iDanHouseLife+"%").ToString();
		m_roleLifeLabel.text = (pData.m_iRoleLife+"%").ToString();
		m_roleRageLabel.text = (pData.m_iRoleRage+"%").ToString();
		
		// The supply point is shown as a plain number, with no slider.
		m_supplyLabel.text = pData.m_iSupplyPoint.ToString();
	}
	
	
	void Close()
	{
		DanGuardSuccessManager.Get().Show(false);
	}
	
}
