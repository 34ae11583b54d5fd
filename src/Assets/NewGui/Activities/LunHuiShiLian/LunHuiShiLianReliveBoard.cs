/*
 * Runs the relive dialog for a partner in the LunHuiShiLian activity. On Start it registers itself
 * as the manager's board and adds the manager to GameUI's game list, then skins its sprites, sets
 * the font and fills in its labels. SetUIInfo resets the choice to the normal option and fills the
 * title with the partner's name and the two cost labels from ReliveCostMoney(true) and
 * ReliveCostMoney(false).
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianReliveBoard : MonoBehaviour {
	
	public UILabel m_titleLabel;
	public UILabel m_normalLabel;
	public UILabel m_strengthenLabel;
	public UILabel m_yesLabel;
	
	public UICheckbox m_normalCheckbox;
	public UICheckbox m_strengthCheckbox;
	
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubCloseList = new List<UISprite>();
	
	void Start() {
		LunHuiShiLianReliveManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianReliveManager.Get());
		
		foreach (UISprite s in m_PubBgList) {
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "bg";
			
			// Background sprites whose names contain 1, 2 or 3 get the second background colour;
			// all others get the first.
			if (s.name.Contains("1")||s.name.Contains("2")||s.name.Contains("3")) {
				s.color = GameUI.Get().m_BGColor2;
			} else {
				s.color = GameUI.Get().m_BGColor1;
			}
		}
		
		foreach (UISprite s in m_PubCloseList) {
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "guanbi";
			s.MakePixelPerfect();
		}
		
		SetFont();
		
		transform.FindChild("Yes Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(25017);
		
		SetUIInfo();
	}
	
	void SetFont() {
        gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	
	public void SetUIInfo() {
		m_normalCheckbox.isChecked = true;
		
		// Kept in step with the checkbox forced on above, so the manager's stored type matches
		// what the dialog shows.
		LunHuiShiLianReliveManager.Get().m_Data.m_curReliveType = RelivePartnerType.LOW;
		
		m_titleLabel.text = string.Format(GameUI.Get().GetDicText(10633),GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[LunHuiShiLianReliveManager.Get().m_Data.m_relivePartnerId].m_sName);
		m_normalLabel.text = string.Format(GameUI.Get().GetDicText(10634),LunHuiShiLianReliveManager.Get().ReliveCostMoney(true));
		m_strengthenLabel.text = string.Format(GameUI.Get().GetDicText(10635),LunHuiShiLianReliveManager.Get().ReliveCostMoney(false));
	}
}
