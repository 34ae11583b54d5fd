/*
 * Shows the team-trial panel, which pages through the instances in LunHuiShiLianManager's data one
 * page per instance. For the current instance it shows the ID as digit sprites, a state badge, the
 * condition and stamina-cost text, and two prize grids that page separately at four items per
 * page. Start registers the board with the manager, GameUI and MapManager, and selects the first
 * instance as m_curFB, or null when there are none. Every page change writes m_curFB or a prize
 * page index, then redraws through InitClose, UpdateUI or UpdateShiLianPrize. UpdateStrengthShow
 * shows the player's stamina against the Phylimit value in the vip table.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianBoard : MonoBehaviour {
	public UILabel m_teamPrizeLabel;
	public UILabel m_personPrizeLabel;
	public UILabel m_timeLabel;
	public UILabel m_tipsLabel;
	public UILabel m_strengthLabel1;
	public UILabel m_strengthLabel2;
	public UISlider m_strengthSlider;
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	public UILabel m_conditionLabel;
	public UISprite m_stateSprite;
	public Transform m_teamLeftTransf;
	public Transform m_teamrightTransf;
	public Transform m_personLeftTransf;
	public Transform m_personRightTransf;
	public Transform m_chongLeftTransf;
	public Transform m_chongRightTransf;
	public Transform m_detailTransf;
	public List<BagItemBroad> m_teamPrizeList = new List<BagItemBroad>();
	public List<BagItemBroad> m_personPrizeList = new List<BagItemBroad>();
	public List<UISprite> m_numSprites = new List<UISprite>();
	/// <summary>
	/// Anchor for the ID digits. A one-digit ID sits here, and a two-digit ID is split 7 units to
	/// the left and right of it.
	/// </summary>
	private Vector3 numspriteV3 = new Vector3(-131.3f, 197.5f, -3);
	
	private const int numTeamPrizePerPage = 4;
	private const int numPersonPrizePerPage = 4;
	/// <summary>
	/// All page indices are 1-based.
	/// </summary>
	private int curPage = 1;
	private int totalPage = 1;
	private int curTeamPrizePage = 1;
	private int curPersonPrizePage = 1;
	private int totalTeamPage = 1;
	private int totalPersonPage = 1;
	// Use this for initialization
	void Start () 
	{
		LunHuiShiLianManager.Get().m_Board	= this;
		
		GameUI.Get().m_GameList.Add(LunHuiShiLianManager.Get());
		
		MapManager.Get().m_LunHuiBroad = this;
		MapManager.Get().SetLunHuiParent();
		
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
		foreach(UISprite spr in m_PubXianList) {
			spr.atlas			= GameUI.Get().m_PubBGAtlas;
			spr.spriteName		= "fengexian";
			spr.MakePixelPerfect(); }
		
		m_timeLabel.text = string.Format(GameUI.Get().GetDicText(26051),TableManager.Get().GetTableFrom("globalconf").GetIniData("Teamworkd","Value"));
		m_teamPrizeLabel.text = GameUI.Get().GetDicText(26054);
		m_personPrizeLabel.text = GameUI.Get().GetDicText(26055);
		UpdateStrengthShow();
		
		curPage = 1;
		// the total page of shilian
		totalPage = LunHuiShiLianManager.Get().m_Data.m_fbDetailList.Count;
		if (totalPage == 0) {
			LunHuiShiLianManager.Get().m_Data.m_curFB = null;
			totalPage = 1;
		} else {
			LunHuiShiLianManager.Get().m_Data.m_curFB = LunHuiShiLianManager.Get().m_Data.m_fbDetailList[0];
		}
		
		
		SetFont();
		
		InitClose();
	}
	
	void SetFont() {
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont,
										 SendMessageOptions.DontRequireReceiver);
		
		// Also broadcasts a label size of 22 to every descendant that handles SetLabelSize.
		this.gameObject.BroadcastMessage("SetLabelSize", 22,
										 SendMessageOptions.DontRequireReceiver);
	}
	
	public void InitClose()
	{
		// UpdateUI computes the prize page totals and the arrows, and UpdateShiLianPrize fills the
		// prize slots for the current pages.
		UpdateUI();
		UpdateShiLianPrize();
	}
	void UpdateUI()
	{
		if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
		{
			m_detailTransf.localScale = Vector3.one; 
			FuBenDetail fb	= LunHuiShiLianManager.Get().m_Data.m_curFB;
			transform.localScale	= Vector3.one;
			m_conditionLabel.text	= fb.m_fbcondition;
			m_tipsLabel.text		= string.Format(GameUI.Get().GetDicText(26050),fb.m_phystrengthCost);
			// With one digit the second sprite is scaled to zero. ID 7 shows only "7", ID 12 shows
			// "1" and "2", and IDs longer than two digits show only their first two digits.
			string name				= fb.m_fbid.ToString();
			if (name.Length == 1)
			{
				m_numSprites[1].transform.localScale	= Vector3.zero;
				m_numSprites[0].transform.localPosition	= numspriteV3;
				m_numSprites[0].spriteName				= name[0].ToString();
				m_numSprites[0].MakePixelPerfect();
			}
			else
			{
				m_numSprites[0].transform.localPosition	= numspriteV3 + Vector3.left * 7;
				m_numSprites[1].transform.localScale	= Vector3.one;
				m_numSprites[1].transform.localPosition	= numspriteV3 + Vector3.right * 7;
				m_numSprites[0].spriteName				= name[0].ToString();
				m_numSprites[1].spriteName				= name[1].ToString();
				m_numSprites[1].MakePixelPerfect();
			}
			// OPENED hides the badge by making it fully transparent instead of changing its
			// sprite.
			switch (fb.m_fbstate)
			{
			case TeamWorkMapState.UNOPENED:
				m_stateSprite.spriteName	= "weimingming";
				m_stateSprite.color			= Color.white;
				break;
			case TeamWorkMapState.OPENED:
				m_stateSprite.color			= Color.clear;
				break;
			case TeamWorkMapState.PASSED:
				m_stateSprite.spriteName	= "tongguan";
				m_stateSprite.color			= Color.white;
				break;
			}
			m_stateSprite.MakePixelPerfect();
			// CalculatePage rounds up, so 9 prizes at 4 per page give 3 pages, 8 give 2 and 0 give
			// 0.
			totalTeamPage					= CalculatePage(fb.m_teamPrize.Count, numTeamPrizePerPage);
			totalPersonPage					= CalculatePage(fb.m_personPrize.Count, numPersonPrizePerPage);
			ShowLeftOrRightButton(curTeamPrizePage, totalTeamPage, m_teamLeftTransf, m_teamrightTransf);
			ShowLeftOrRightButton(curPersonPrizePage, totalPersonPage, m_personLeftTransf, m_personRightTransf);
			ShowLeftOrRightButton(curPage, totalPage, m_chongLeftTransf, m_chongRightTransf);
		}
		else
		{
			m_detailTransf.localScale 	= Vector3.zero;
		}
	}
	void UpdateShiLianPrize()
	{
		if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
		{
			FuBenDetail fb		= LunHuiShiLianManager.Get().m_Data.m_curFB;

			for (int i = 0; i < m_teamPrizeList.Count; i++)
			{
				// The prize index is (page-1)*4+i, so page 2 slot 1 shows prize 5. Slots past the
				// end of the list are cleared, and the number of slots comes from the list, not
				// from the per-page constant.
				if (fb.m_teamPrize.Count > (curTeamPrizePage - 1) * numTeamPrizePerPage + i)
				{
					m_teamPrizeList[i].m_Item		= Item.GetItem(fb.m_teamPrize[(curTeamPrizePage - 1) * numTeamPrizePerPage + i], 0);
					m_teamPrizeList[i].Refresh(m_teamPrizeList[i].m_Item);
				}
				else
				{
					m_teamPrizeList[i].clear();
				}
			}


			for (int i = 0; i < m_personPrizeList.Count; i++)
			{
				if (fb.m_personPrize.Count > (curPersonPrizePage - 1) * numPersonPrizePerPage + i)
				{
					m_personPrizeList[i].m_Item			= Item.GetItem(fb.m_personPrize[(curPersonPrizePage - 1) * numPersonPrizePerPage + i], 0);
					m_personPrizeList[i].Refresh(m_personPrizeList[i].m_Item);
				}
				else
				{
					m_personPrizeList[i].clear();
				}
			}
		}
	}
	int CalculatePage(int count, int per)
	{
		if (count % per > 0)
		{
			return (count / per + 1);
		}
		else
		{
			return count / per;
		}
	}
	public void ChangeTeamPrizePage(bool right)
	{
		// The page stays between 1 and totalTeamPage. Both prize grids are redrawn, but only the
		// team arrows are updated.
		if (right)
		{
			if (curTeamPrizePage < totalTeamPage)
				curTeamPrizePage++;
		}
		else
		{
			if (curTeamPrizePage > 1)
				curTeamPrizePage--;
		}
		UpdateShiLianPrize();
		ShowLeftOrRightButton(curTeamPrizePage, totalTeamPage, m_teamLeftTransf, m_teamrightTransf);
	}
	public void ChangePersonPrizePage(bool right)
	{
		if (right)
		{
			if (curPersonPrizePage < totalPersonPage)
				curPersonPrizePage++;
		}
		else
		{
			if (curPersonPrizePage > 1)
				curPersonPrizePage--;
		}
		UpdateShiLianPrize();
		ShowLeftOrRightButton(curPersonPrizePage, totalPersonPage, m_personLeftTransf, m_personRightTransf);
	}
	public void ChangeLHSLPage(bool right)
	{
		if (right)
		{
			if (curPage < totalPage)
				curPage++;
		}
		else
		{
			if (curPage > 1)
				curPage--;
		}
		// Both prize grids go back to page 1 for the newly selected instance before the full
		// redraw.
		LunHuiShiLianManager.Get().m_Data.m_curFB	= LunHuiShiLianManager.Get().m_Data.m_fbDetailList[curPage - 1];
		curTeamPrizePage		= 1;
		curPersonPrizePage		= 1;
		InitClose();
	}
	void ShowLeftOrRightButton(int cur, int total, Transform left, Transform right)
	{
		// A null left arrow skips both arrows. Arrows are hidden by scaling them to zero.
		if (left == null)
		{
			return;
		}
		// A single page hides both arrows, the first page hides left, the last page hides right,
		// and middle pages show both.
		if (total == 1)
		{
			left.localScale			= Vector3.zero;
			right.localScale		= Vector3.zero;
		}
		else if (cur == 1)
		{
			left.localScale			= Vector3.zero;
			right.localScale		= Vector3.one;
		}
		else if (cur == total)
		{
			left.localScale			= Vector3.one;
			right.localScale		= Vector3.zero;
		}
		else
		{
			left.localScale			= Vector3.one;
			right.localScale		= Vector3.one;
		}
	}
	public void UpdateStrengthShow()
	{
		// The label shows current strength over the Phylimit value from the vip row for the
		// player's VIP level. The slider gets their ratio, so 60 of 120 gives 0.5.
		m_strengthLabel1.text		= GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength.ToString()
										+ "/" + TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit"); 
		m_strengthLabel2.text		= GameUI.Get().GetDicText(26063);
		m_strengthSlider.sliderValue= (float)GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength 
			/ System.Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit"));
	}
}
