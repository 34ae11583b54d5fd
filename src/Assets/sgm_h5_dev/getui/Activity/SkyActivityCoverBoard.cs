/*
 * Drives the countdown cover for the sky activity and registers itself with
 * SkyActivityCoverManager, whose m_Data it reads. Start restyles the shared sprites and fills the
 * labels, then starts m_eTimer. Update then rebuilds the remaining time as hh:mm:ss every half
 * second. The countdown sprite and sign button are hidden while timetype is 2, or while timetype
 * is 0 with more than 30 minutes left. ShowSkyCoverBoard switches between this cover and the shop:
 * exactly one of the two is shown, and the two tab checkboxes follow it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyActivityCoverBoard : MonoBehaviour{

	private SkyActivityData m_Data;
	public UILabel m_detailLabel;
	public UILabel m_introLabel;
	public UILabel m_timeLabel;
	public UILabel m_remainTimeLabel;
	public UILabel m_noticeLabel;
	public UISprite m_remainTimeSprite;
	public Transform m_signBtnTransf;
	public GameObject m_coverObj;
	public UICheckbox m_covertag;
	public UICheckbox m_shoptag;
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();
	public List<UISprite> m_CloseList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	/// <summary>
	/// Throttles the countdown refresh in Update to once every refreshinterval seconds (0.5).
	/// </summary>
	private ETimer m_eTimer = new ETimer();
	private float refreshinterval = 0.5f;
	
	void Start () {
		SkyActivityCoverManager.Get().m_coverBoard = this;
		m_Data = SkyActivityCoverManager.Get().m_Data;
	    GameUI.Get().m_GameList.Add(SkyActivityCoverManager.Get());
		m_detailLabel.text = "    "+GameUI.Get().GetDicText(12505);
		m_detailLabel.color = new Color(0.99607843f,0.7490196f,0,1);
		m_introLabel.text = "    "+GameUI.Get().GetDicText(12506);
		m_timeLabel.text = GameUI.Get().GetDicText(12507);
		m_noticeLabel.text = GameUI.Get().GetDicText(12508);
		foreach(UISprite pbControl in m_PubBgList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "bg";
			// Any background whose name contains 1, 2 or 3 gets the second colour, so a name like
			// "bg12" also matches.
			if (pbControl.name.Contains("1") || pbControl.name.Contains("2") || pbControl.name.Contains("3"))
			{
				pbControl.color = GameUI.Get().m_BGColor2; 
			}
			else
			{
				pbControl.color = GameUI.Get().m_BGColor1; 
			}
			
		}
		foreach(UISprite pbControl in m_PubTagList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "tag1";
			pbControl.MakePixelPerfect();
		}
		foreach(UISprite pbControl in m_CloseList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "guanbi";
			pbControl.MakePixelPerfect();
		}
		foreach(UISprite pbControl in m_PubXianList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "fengexian";
			pbControl.MakePixelPerfect();
		}
		// Picks the countdown sprite for the current timetype and then applies the hide rule
		// before the first Update.
		UpdateRemainTimeUI();
		m_eTimer.Start();
		SetFont();
		InitClose();
		SkyActivityCoverManager.Get().Show(true);
		GodRegionManager.Get().SetParent(this.transform,Vector3.zero,SkyActivityCoverManager.Get());
	}

	private void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	private void InitClose()
	{
		// Hide rule shared with TimeShortToString: with timetype 0, 1801 seconds left hides the
		// countdown and 1800 shows it; timetype 2 always hides it.
		if( (m_Data.m_timetype == 0 && m_Data.m_remainTime >30*60 ) || m_Data.m_timetype == 2 )
		{
			m_remainTimeSprite.transform.localScale = Vector3.zero;
			m_signBtnTransf.localScale = Vector3.zero;
			m_remainTimeLabel.text = string.Empty;
		}
	}
	
	public void Update()
	{
		// The label is rewritten only while its object is active and only after 0.5 s have passed
		// on m_eTimer.
		if(m_remainTimeLabel.gameObject.active && m_eTimer.TimePass(refreshinterval) )
		{
			m_remainTimeLabel.text = TimeShortToString();
			//神迹开始 剩余时间到00:00:00 隐藏倒计时
			if(m_Data.m_timetype == 1 && m_remainTimeLabel.text=="00:00:00"){
				m_remainTimeSprite.transform.localScale = Vector3.zero;
				m_signBtnTransf.localScale = Vector3.zero;
				m_remainTimeLabel.text = string.Empty;
			}
		}
		
	}
	
	/// <summary>
	/// Besides returning the text, this shows or hides the sprite and button, so every call
	/// reapplies the hide rule. For example, 3725 seconds gives the parts 1, 2 and 5, and each part
	/// goes through ParseInttoString with width argument 2.
	/// </summary>
	private string TimeShortToString()
	{
		if( (m_Data.m_timetype == 0 && m_Data.m_remainTime >30*60 ) || m_Data.m_timetype == 2 )
		{
			m_remainTimeSprite.transform.localScale = Vector3.zero;
			m_signBtnTransf.localScale = Vector3.zero;
			return string.Empty;
		}
		// NGUI MakePixelPerfect resets the sprite's scale to its pixel size, which undoes an
		// earlier zero scale.
		m_remainTimeSprite.MakePixelPerfect();
		m_signBtnTransf.localScale = Vector3.one;
		return WindowTaskManager.ParseInttoString((m_Data.m_remainTime/3600),2)+":"
	         +WindowTaskManager.ParseInttoString((m_Data.m_remainTime%3600)/60,2)+":"
		     +WindowTaskManager.ParseInttoString(m_Data.m_remainTime%60,2);
	}
	
	/// <summary>
	/// Timetype 0 uses the first countdown sprite and any other timetype uses the second;
	/// MakePixelPerfect runs before InitClose so the hide rule can zero it again.
	/// </summary>
	public void UpdateRemainTimeUI(){
		if(m_Data.m_timetype==0){
			m_remainTimeSprite.spriteName = "huodongdaojishi";
		}else{
			m_remainTimeSprite.spriteName = "huodongjieshudaojishi";
		}
		m_remainTimeSprite.MakePixelPerfect();
		InitClose();
	}

	// the sign-up button: its checks are the manager's
	void SignUp()
	{
		SkyActivityCoverManager.Get().SignUp();
	}

	public void ShowSkyCoverBoard(bool isshow){
		if (isshow)
		{
			// Each time the cover is shown, an enter-time message goes out and the hide rule is
			// reapplied.
			SendSkyEnterTimeMsg lMsg = new SendSkyEnterTimeMsg();
        	lMsg.Send();
        	InitClose();
		}


		m_coverObj.SetActiveRecursively(isshow);
		// The shop is shown exactly when the cover is hidden, and the two tab checkboxes mirror
		// that choice.
		SkyShopManager.Get().Show(!isshow);
		m_covertag.isChecked = isshow;
		m_shoptag.isChecked = !isshow;
	}
}
