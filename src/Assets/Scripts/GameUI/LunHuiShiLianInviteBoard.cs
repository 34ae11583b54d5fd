/*
 * Shows a single team-trial invitation taken from LunHuiShiLianInviteManager's m_curInviteInfo.
 * Start registers the board, skins the backgrounds, applies the font and colours, sets the yes and
 * no texts, and then calls InitUI. InitUI fills the inviter's name, level, profession, head image
 * and the invitation text. InitUI is public, so it can refresh the board for a new invitation
 * after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianInviteBoard : MonoBehaviour {
	
	public UISprite m_HeadSprite;
	public UILabel	m_NameLabel;
	public	UILabel	m_ProfLabel;
	public	UILabel	m_LevelLabel;
	public UILabel m_InviteContentLabel;
	public UILabel m_yesLabel;
	public UILabel m_noLabel;
	
	public List<UISprite> m_PubBgList = new List<UISprite>();
	// Use this for initialization
	void Start () {
		LunHuiShiLianInviteManager.Get().m_Board			= this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianInviteManager.Get());
		
		//背景贴图的抠图
		foreach (UISprite spr in m_PubBgList) {
			spr.atlas 		= GameUI.Get().m_PubBGAtlas;
			spr.spriteName 	= "bg";
			if (spr.name.Contains("1") 
			||  spr.name.Contains("2")
			||  spr.name.Contains("3")) {
				spr.color	= GameUI.Get().m_BGColor2;
			} else {
				spr.color 	= GameUI.Get().m_BGColor1; }
		}
		
		
		
		SetFont();
		
		m_HeadSprite.atlas			= GameUI.Get().m_HeadsAtlas;
		m_LevelLabel.color = Color.yellow;
		m_ProfLabel.color = Color.yellow;
		m_NameLabel.color = Color.green;
		m_yesLabel.text = GameUI.Get().GetDicText(10582);
		m_noLabel.text = GameUI.Get().GetDicText(25016);
		InitUI();
	}
	void SetFont() {
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont,
										 SendMessageOptions.DontRequireReceiver);
	}
	
	public void InitUI()
	{
		LHSLInviteInfo lhslinfo		= LunHuiShiLianInviteManager.Get().m_Data.m_curInviteInfo;
		m_NameLabel.text			= lhslinfo.strInviterName;
		m_LevelLabel.text			= "LV" + lhslinfo.iInviterLevel.ToString();
		m_ProfLabel.text			= RoleBroad.GetProfessionName(lhslinfo.iPro);
		// The head image ID depends on profession and gender. Profession 0 gives -1 for gender 0
		// and -3 otherwise, and any other profession gives -2 for gender 0 and -4 otherwise.
		int imgid = -1;
		if(lhslinfo.iPro == 0)
		{
			if(lhslinfo.iGender != 0)
			{
				imgid = -3;
			}
			else
			{
				imgid = -1;
			}
		}
		else if(lhslinfo.iGender != 0)
		{
			imgid = -4;
		}
		else
		{
			imgid = -2;
		}
		m_HeadSprite.spriteName		= MusterBroad.GetHeadImgName(imgid);
		// Only the last two digits of the map ID are shown, so 1203 shows 3.
		m_InviteContentLabel.text	= string.Format(GameUI.Get().GetDicText(10584), lhslinfo.iTeamWorkMapId % 100);
	}
}
