/*
 * Sets up a detail board for another player. In Start it registers with OtherDetailManager, takes
 * the manager's detail data and adds the manager to GameUI's list. It then skins the background
 * and separator sprites from the shared atlas, and finally shows the manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherDetailBroad : MonoBehaviour 
{
	public OtherDetailData m_detailData;
	
	public List<UISprite> m_PubList = new List<UISprite>();
	
	public List<UISprite> m_PubXianList = new List<UISprite>();
	
	public Transform m_tiaozhan;
	void Start()
	{
		OtherDetailManager.Get().m_detailBroad = this;
		
		m_detailData = OtherDetailManager.Get().m_detailData;
		
		GameUI.Get().m_GameList.Add(OtherDetailManager.Get());
		
		foreach(UISprite sp in m_PubList)
		{
			sp.atlas = GameUI.Get().m_PubBGAtlas;
			sp.spriteName = "bg";
			// Any background sprite whose name contains the character "1" gets BGColor2; all the
			// rest get BGColor1.
			if(sp.name.Contains("1"))
			{
				sp.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				sp.color = GameUI.Get().m_BGColor1;
			}
		}
		
		foreach(UISprite sp in m_PubXianList)
		{
			sp.atlas = GameUI.Get().m_PubBGAtlas;
			sp.spriteName = "fengexian";
			sp.MakePixelPerfect();
		}
		
		OtherDetailManager.Get().Show(true);
		
	}
	public void SetTiaoZhanBtnActive(bool active)
	{
		// Does nothing when no challenge button is assigned.
		if(m_tiaozhan!=null)
		{
			MailBoxBoardManager.setButtonActive(m_tiaozhan, active);
		}		
	}
}
