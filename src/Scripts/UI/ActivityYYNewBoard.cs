/*
 * Shows a paged list of activities and a detail pane for the selected one, using data from
 * ActivityYYNewManager's m_yynewData. m_activityIdList gives the order and m_activityDic maps ids
 * to activities. UpdateView drives each refresh: it recounts the pages, fills the title slots for
 * m_iCurPage, picks a selection if needed, and calls ShowDetail. ShowDetail switches on the
 * activity type to turn on one sub-panel and lay out the prize slots, and CheckBlingArrow then
 * animates the page arrows and titles for FINISHED activities. PageLeft and PageRight change
 * m_iCurPage and reselect the first activity on the new page. Start must run before any of this,
 * because it registers the board with the manager and fills the position arrays that PrizeLayout
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityYYNewBoard : MonoBehaviour
{
	/// <summary>
	/// Activity shown in the detail pane. ShowPrizeItems and the levelup, recharge, consume and
	/// partner-collect updates read this field, not ShowDetail's argument.
	/// </summary>
	public ActivityYYNew m_curActivityYY;

	public UISlider m_remainSlider;
	/// <summary>
	/// Start replaces this with a label it creates under m_remainSlider, so any value assigned in
	/// the scene is overwritten.
	/// </summary>
	public UILabel m_remainDayLabel;

	public UILabel m_descLabel;
	public UILabel m_prizeLabel;

	public Transform m_prizeBtn;

	public Transform m_leftBtn;
	public Transform m_rightBtn;

	public GameObject m_LevelupObj;
	public GameObject m_ConsumeObj;
	public GameObject m_RechargeObj;
	public GameObject m_CollectAPartnerObj;
	public GameObject m_CollectPartnerObj;
    public GameObject m_HonourObj;

	public TweenColor m_leftColor;
	public TweenColor m_rightColor;

	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();

	public List<BagItemBroad> m_prizeBagItemList = new List<BagItemBroad>();
	public List<ActivityYYNewScript> m_titleScriptList = new List<ActivityYYNewScript>();

	public List<TweenScale> m_tweenScaleList = new List<TweenScale>();

	/// <summary>
	/// Number of title slots per page. The activity at list index k is on page k / 5 + 1, and page
	/// p starts at index 5 * (p - 1).
	/// </summary>
	private int m_countPerPage = 5;
	// current page;
	public int m_iCurPage = 1;
	private int m_iTotalPage = 1;

	/// <summary>
	/// Four slot positions each for the bottom-row and right-column layouts, filled in Start.
	/// PrizeLayout indexes these arrays by prize slot, so m_prizeBagItemList must hold no more than
	/// four items.
	/// </summary>
	private Vector3[] m_bottomPrizeV3 = new Vector3[4];
	private Vector3[] m_rightPrizeV3 = new Vector3[4];

	/// <summary>
	/// Button position used by the "right" layout; the "bottom" layout uses m_rightPrizeBtnV3,
	/// which places the button to the right of the prize row.
	/// </summary>
	private Vector3 m_centerPrizeBtnV3 = new Vector3(-168, -240, 0);
	private Vector3 m_rightPrizeBtnV3 = new Vector3(0, -240, 0);

	public List<UILabel> m_rechargeDescList = new List<UILabel>();
	public List<UISprite> m_rechargeGreyList = new List<UISprite>();
	public List<UISprite> m_rechargeBrightList = new List<UISprite>();
	public List<UISprite> m_rechargeLineList = new List<UISprite>();

	public List<UILabel> m_consumeDescList = new List<UILabel>();
	public List<UISprite> m_consumeGreyList = new List<UISprite>();
	public List<UISprite> m_consumeBrightList = new List<UISprite>();
	public List<UISprite> m_consumeLineList = new List<UISprite>();

	public UILabel m_levelupDesc;

	public UILabel m_rechargeDayLabel;
	public UILabel m_rechargeCountLabel;

	public UILabel m_consumeDayLabel;
	public UILabel m_consumeCountLabel;

	public UILabel m_collectPartnerLabel;
	public List<BagItemBroad> m_partnerList = new List<BagItemBroad>();
	public List<UILabel> m_noticeLabelList = new List<UILabel>();
	public List<UISprite> m_bgList = new List<UISprite>();

	public List<UISprite> m_stateSprite = new List<UISprite>();
	public List<BagItemBroad> m_HonourBagItem = new List<BagItemBroad>();
	public List<UILabel> m_HonourTipLabel = new List<UILabel>();
	public UISprite m_HonourFenGeSprite;

	private void Start()
	{
		// Registers first so the manager can reach this board through m_yynewBoard before
		// Show(true) runs at the end of Start.
		ActivityYYNewManager.Get().m_yynewBoard = this;

		GameUI.Get().m_GameList.Add(ActivityYYNewManager.Get());

		// A background sprite whose name contains the digit 1, 2 or 3 gets m_BGColor2; every other
		// one gets m_BGColor1.
		foreach( UISprite s in m_PubBgList)
		{
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "bg";
			if( s.name.Contains("1") || s.name.Contains("2") || s.name.Contains("3"))
			{
				s.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				s.color = GameUI.Get().m_BGColor1;
			}
		}

		foreach( UISprite s in m_PubTagList)
		{
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "tag1";
			s.MakePixelPerfect();
		}

		// The remaining-days label is created in code as a child of the slider and placed slightly
		// in front of it (z = -3).
		m_remainDayLabel = NGUITools.AddWidget<UILabel>(m_remainSlider.gameObject);
		m_remainDayLabel.transform.parent = m_remainSlider.transform;
		m_remainDayLabel.transform.localPosition = new Vector3(0f, 3f, -3f);
		
		// SetFont runs after the label is added so that the new label also receives the font and
		// size broadcast.
		SetFont();

		// init prize item's position
		for( int i = 0; i < 4; i++)
		{
			// The bottom row sits at y -240 with x = -350, -270, -190, -110. The right column sits
			// at x 335 and steps down by 75: y = -13, -88, -163, -238.
			m_bottomPrizeV3[i] = new Vector3(-350+i*80, -240, 0);
			m_rightPrizeV3[i] = new Vector3( 335, -13-i*75, 0);
		}

		ActivityYYNewManager.Get().Show(true);
	}

	private void SetFont()
	{
		// BroadcastMessage reaches this object and all of its children. DontRequireReceiver lets
		// objects without a SetLabel or SetLabelSize method ignore the call.
		base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Rebuilds the board for m_iCurPage. Passing first = true reselects the page's first activity;
	/// otherwise the current selection is kept unless it is null.
	/// </summary>
	public void UpdateView(bool first)
	{
		// Stops both arrow tweens and shows the arrows at full alpha, so that CheckBlingArrow at
		// the end re-enables only the arrows that still have a FINISHED activity on their side.
		m_leftColor.enabled = false;
		m_leftColor.eventReceiver.GetComponent<UISprite>().alpha = 1;
		m_rightColor.enabled = false;
		m_rightColor.eventReceiver.GetComponent<UISprite>().alpha = 1;

		CalculatePageNum();

		// update top title
		UpdateTopActivity();

		if( first || m_curActivityYY == null)
		{
			// With no activities the selection is left unchanged, and ShowDetail below either
			// shows it or shows the empty state if it is null.
			if(ActivityYYNewManager.Get().m_yynewData.m_activityIdList.Count > 0)
			{
				// Checks the first title slot and selects the first activity of the page; for
				// example, page 2 takes m_activityIdList[5].
				m_titleScriptList[0].m_checkbox.isChecked = true;
				m_curActivityYY = ActivityYYNewManager.Get().m_yynewData.m_activityDic[ActivityYYNewManager.Get().m_yynewData.m_activityIdList[m_countPerPage*(m_iCurPage-1)]];
			}
			
		}

		ShowDetail(m_curActivityYY);
		
		CheckBlingArrow();
	}

	public void CalculatePageNum()
	{
		// Ceiling division over the entries of m_activityDic. For example, 12 activities at 5 per
		// page give 12 / 5 + 1 = 3 pages, 10 give exactly 2, and zero give 0 pages.
		m_iTotalPage = ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count%m_countPerPage==0? ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count/m_countPerPage: ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count/m_countPerPage+1;
	}

	/// <summary>
	/// Fills each title slot with the activity at index 5 * (m_iCurPage - 1) + i, or with null past
	/// the end of the list, then calls NewData so the slot redraws. For example, page 2 with 7 ids
	/// fills slots 0 and 1 (indices 5 and 6) and nulls slots 2 to 4.
	/// </summary>
	private void UpdateTopActivity()
	{
		Dictionary<int, ActivityYYNew> m_activityDic = ActivityYYNewManager.Get().m_yynewData.m_activityDic;
		List<int> m_idList = ActivityYYNewManager.Get().m_yynewData.m_activityIdList;
		
		for( int i = 0; i < m_titleScriptList.Count; i++)
		{
			if(m_idList.Count >= m_countPerPage*(m_iCurPage-1)+i+1)
			{
				m_titleScriptList[i].m_data = m_activityDic[m_idList[m_countPerPage*(m_iCurPage-1)+i]];
			}
			else
			{
				m_titleScriptList[i].m_data = null;
			}
			m_titleScriptList[i].NewData();
		}
	}

	/// <summary>
	/// Draws the detail pane in order: the shared texts, then the type-specific panel through the
	/// switch, then the prize button by state, and finally the prize slots. A null activity blanks
	/// the pane and hides every sub-panel.
	/// </summary>
	public void ShowDetail(ActivityYYNew m_data)
	{
		if( m_data!=null)
		{
			m_remainSlider.sliderValue = m_data.m_remainDay;
			m_remainDayLabel.text = string.Format(GameUI.Get().GetDicText(10348), m_data.m_remainDays);

			m_descLabel.text = m_data.m_strContent;
			// Cleared here because the levelup and rank updates below set their own prize text
			// afterwards.
			m_prizeLabel.text = string.Empty;

			switch( m_data.m_activityType)
			{
			case ActivityTypeNew.LEVELUP:
			{
				// Sets m_curStageId, which UpdateLevelupUI and ShowPrizeItems then read from
				// m_curActivityYY, so it has to run before both.
				CalculateLevelupStage(m_data);
				UpdateLevelupUI();
				break;
			}
			case ActivityTypeNew.CONTINOUS_RECHARGE:
			{
				UpdateRechargeUI();
				break;
			}
			case ActivityTypeNew.CONTINOUS_CONSUME:
			{
				UpdateConsumeUI();
				break;
			}
			case ActivityTypeNew.PARTNER_COLLECT:
			{
				UpdatePartnerCollectUI();
				break;
			}
			case ActivityTypeNew.A_PARTNER_COLLECT:
			{
				UpDateAPartnerCollect();
				break;
			}
            case ActivityTypeNew.MARKETACTIVITYTYPE_WEALTHRANK:
            case ActivityTypeNew.MARKETACTIVITYTYPE_POWERRANK:
            case ActivityTypeNew.MARKETACTIVITYTYPE_OFFLINEBATTLERANK:
                {
                    UpdateHonour(m_data);
                    break;
                }
			// Types without their own panel only reposition the prizes; sub-panel visibility is
			// left as it was.
			default:
				PrizeLayout("bottom");
				break;
			}

		    // The button is hidden by scaling it to zero, not by deactivating it. When the award
		    // is taken or the activity is over, the remaining-time display set above is also
		    // cleared. Rank types never show the button.
		    if (m_data.m_State == MarketActivityStateNew.GOTAWARD
		        || m_data.m_State == MarketActivityStateNew.OVER)
		    {
                m_prizeBtn.transform.localScale = Vector3.zero;
		        m_remainSlider.sliderValue = 0;
		        m_remainDayLabel.text = string.Empty;
		        // Reactivates the parent of the first prize slot, which the null branch below
		        // switches off.
		        m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
		    }
		    else if (m_data.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_WEALTHRANK
                    || m_data.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_POWERRANK
                    || m_data.m_activityType == ActivityTypeNew.MARKETACTIVITYTYPE_OFFLINEBATTLERANK)
		    {
		        m_prizeBtn.transform.localScale = Vector3.zero;
		    }
		    else
		    {
                m_prizeBtn.transform.localScale = Vector3.one;
                m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(true);
		    }


		}
		else
		{
			m_remainSlider.sliderValue = 0;
			m_remainDayLabel.text = string.Empty;
			
			m_descLabel.text = string.Empty;
			m_prizeLabel.text = string.Empty;

			PrizeLayout("bottom");

			m_prizeBtn.transform.localScale = Vector3.zero;

			m_LevelupObj.SetActiveRecursively(false);
			m_ConsumeObj.SetActiveRecursively(false);
			m_RechargeObj.SetActiveRecursively(false);
			m_CollectAPartnerObj.SetActiveRecursively(false);
			m_CollectPartnerObj.SetActiveRecursively(false);

			m_prizeBagItemList[0].transform.parent.gameObject.SetActiveRecursively(false);

		    m_HonourObj.SetActiveRecursively(false);
		}
		
		
		// bag item
		ShowPrizeItems();

	}

	/// <summary>
	/// Shows the rank panel. The scroll panel goes back to its origin, one reward and one rank text
	/// are filled per stage, and PrizeLayout("null") then hides the prize slots and the divider.
	/// </summary>
	private void UpdateHonour(ActivityYYNew m_data)
	{
	    Transform bagparent = m_HonourObj.transform.FindChild("Scrollpanel/Panel");
        bagparent.localPosition = Vector3.zero;
        // A SpringPosition left on the panel would keep moving it after the reset.
        // DestroyImmediate removes it at once, whereas Destroy would wait until the end of the
        // frame.
        if (bagparent.GetComponent<SpringPosition>() != null)
        {
            DestroyImmediate(bagparent.GetComponent<SpringPosition>());
            
        }

	    m_LevelupObj.SetActiveRecursively(false);
	    m_ConsumeObj.SetActiveRecursively(false);
	    m_RechargeObj.SetActiveRecursively(false);
	    m_CollectAPartnerObj.SetActiveRecursively(false);
	    m_CollectPartnerObj.SetActiveRecursively(false);
        m_HonourObj.SetActiveRecursively(true);

        // The loop bound comes from the shared m_MaxStage. Stages past the label count, or stages
        // with no award, are skipped.
        for (int i= 0; i< ActivityYYNewManager.Get().m_yynewData.m_MaxStage; i++)
	    {
            if (i < m_HonourTipLabel.Count
                && m_data.m_stageAward.Length != 0
                && m_data.m_stageAward[i] != null
                && m_data.m_stageAward[i].m_awardList.Count != 0)
            {
                // Only the first award of each stage is shown.
                singleawarddatanew m_aw = m_data.m_stageAward[i].m_awardList[0];
                Item m_item = Item.GetItem(m_aw.awardid, 0);
                m_item.attribute_normal.count = m_aw.awardcount;
                m_HonourBagItem[i].Refresh(m_item);

                string m_str = string.Empty;
                // Consecutive entries of m_strParam are treated as range ends. With "1", "3",
                // "10", stage 0 shows "1", stage 1 shows "2~3" and stage 2 shows "4~10"; a step of
                // exactly 1, as from 1 to 2, shows "2" alone.
                int m_thisValue = Convert.ToInt32(m_data.m_strParam[i]);
                int m_lastValue = 0;
                if (i-1>= 0)
                    m_lastValue = Convert.ToInt32(m_data.m_strParam[i-1]);
                if (m_thisValue - m_lastValue > 1)
                {
                    m_str = m_lastValue + 1 + "~" + m_thisValue;
                }
                else
                {
                    m_str = m_thisValue.ToString();
                }
                // The text id is 10528 plus the type's numeric value minus 7, so each rank type
                // reads its own template.
                m_HonourTipLabel[i].text = string.Format(GameUI.Get().GetDicText(10528 + ((int)m_data.m_activityType - 7)), m_str);
            }
	    }


        m_prizeLabel.text = m_data.m_strRemark2;
        PrizeLayout("null");

	}

	/// <summary>
	/// Sets m_curStageId to the first non-null stage whose state is FINISHED or the enum's zero
	/// value. If none matches, it ends on the last non-null stage before a null entry or the end of
	/// the array. For example, states [other, other, FINISHED] give 2, [other, other, null] give 1,
	/// and an empty array leaves 0.
	/// </summary>
	private void CalculateLevelupStage(ActivityYYNew m_data)
	{
		if( m_data != null && m_data.m_activityType == ActivityTypeNew.LEVELUP)
		{
			m_data.m_curStageId = 0;
			for( int i = 0; i < m_data.m_stageAward.Length; i++)
			{
				if( m_data.m_stageAward[i] != null)
				{
					m_data.m_curStageId = (byte)i;
					if( m_data.m_stageAward[i].m_awardState == MarketActivityStageStateNew.FINISHED || m_data.m_stageAward[i].m_awardState == default(MarketActivityStageStateNew))
					{
						// find the first stage that is not gotaward;
						break;
					}
				}
				else
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Fills the prize slots in order from the current stage's award list and clears the rest up to
	/// four; two awards, for example, fill slots 0 and 1 and clear slots 2 and 3. The award list
	/// must not be longer than m_prizeBagItemList. With no selection, slots 1 to 3 are cleared and
	/// slot 0 is left as it was.
	/// </summary>
	private void ShowPrizeItems()
	{
		if( m_curActivityYY != null)
		{
			int i = 0;
			for( i = 0; i < m_curActivityYY.m_stageAward[m_curActivityYY.m_curStageId].m_awardList.Count; i++)
			{
				m_prizeBagItemList[i].m_Item = Item.GetItem(m_curActivityYY.m_stageAward[m_curActivityYY.m_curStageId].m_awardList[i].awardid, 0);
				// The count is set before Refresh so that the slot shows it.
				m_prizeBagItemList[i].m_Item.attribute_normal.count = m_curActivityYY.m_stageAward[m_curActivityYY.m_curStageId].m_awardList[i].awardcount;
				m_prizeBagItemList[i].Refresh(m_prizeBagItemList[i].m_Item);
			}
			for( int j = i; j < 4; j++)
			{
				m_prizeBagItemList[j].clear();
			}
		}
		else
		{
			for( int i = 1; i < 4; i++)
			{
				m_prizeBagItemList[i].clear();
			}
		}
	}

	/// <summary>
	/// m_strRemark2 holds one ';'-separated text per stage. The current stage's text goes to the
	/// prize label and the next stage's to m_levelupDesc, either one blank past the end. For
	/// example, "a;b;c" at stage 1 shows "b" and "c", and at stage 2 shows "c" and a blank.
	/// </summary>
	private void UpdateLevelupUI()
	{
		m_LevelupObj.SetActiveRecursively(true);
		m_ConsumeObj.SetActiveRecursively(false);
		m_RechargeObj.SetActiveRecursively(false);
		m_CollectAPartnerObj.SetActiveRecursively(false);
		m_CollectPartnerObj.SetActiveRecursively(false);
        m_HonourObj.SetActiveRecursively(false);

		string[] descList = m_curActivityYY.m_strRemark2.Split(';');

		if( m_curActivityYY.m_curStageId < descList.Length)
		{
			m_prizeLabel.text = descList[m_curActivityYY.m_curStageId];
		}
		else
		{
			m_prizeLabel.text = string.Empty;
		}

		if( m_curActivityYY.m_curStageId+1 < descList.Length)
		{
			m_levelupDesc.text = descList[m_curActivityYY.m_curStageId+1];
		}
		else
		{
			m_levelupDesc.text = string.Empty;
		}

		PrizeLayout("bottom");
	}

	/// <summary>
	/// m_strParam[0] and m_strRemark1 go straight to the day and count labels. m_strRemark2 is a
	/// ';' list of day targets for up to four milestones.
	/// </summary>
	private void UpdateRechargeUI()
	{
		m_LevelupObj.SetActiveRecursively(false);
		m_ConsumeObj.SetActiveRecursively(false);
		m_RechargeObj.SetActiveRecursively(true);
		m_CollectAPartnerObj.SetActiveRecursively(false);
		m_CollectPartnerObj.SetActiveRecursively(false);
        m_HonourObj.SetActiveRecursively(false);

		m_rechargeDayLabel.text = m_curActivityYY.m_strParam[0];
		m_rechargeCountLabel.text = m_curActivityYY.m_strRemark1;

		// Empty entries, such as the one after a trailing ';', are not counted, so "1;3;5;" yields
		// the three targets 1, 3 and 5. Values are then read by position, so empty entries are
		// expected only at the end.
		string[] recharge = m_curActivityYY.m_strRemark2.Split(';');
		int length = 0;
		for( int i = 0; i < recharge.Length; i++)
		{
			if( recharge[i] != string.Empty)
				length ++;
		}

		int[] reward = new int[length];
		for( int i = 0; i < reward.Length; i++)
		{
			if( recharge[i] != string.Empty)
			{
				reward[i] = Convert.ToInt32( recharge[i]);
			}
		}

		// With targets 1, 3 and 5 and m_iPurchaseeDays at 3, slots 0 and 1 light yellow, slot 2 is
		// grey and slot 3 is blank. Connecting lines show after slots 0 and 1 only. The i < 3
		// guard keeps slot 3 away from m_rechargeLineList.
		for( int i = 0; i < 4; i++)
		{

			if( i < reward.Length)
			{
				m_rechargeDescList[i].text = string.Format(GameUI.Get().GetDicText(12563), reward[i]);
				m_rechargeGreyList[i].alpha = 1;
				if (i < reward.Length-1)
				{
					m_rechargeLineList[i].alpha = 1;
				}
				else if( i < 3)
				{
					m_rechargeLineList[i].alpha = 0;
				}
				if( reward[i] <= m_curActivityYY.m_iPurchaseeDays)
				{
					// bright
					m_rechargeBrightList[i].alpha = 1;
					m_rechargeDescList[i].color = Color.yellow;
				}
				else
				{
					// grey
					m_rechargeBrightList[i].alpha = 0;
					m_rechargeDescList[i].color = Color.gray;
				}
			}
			else
			{
				m_rechargeDescList[i].text = string.Empty;
				m_rechargeGreyList[i].alpha = 0;
				m_rechargeBrightList[i].alpha = 0;
				if( i < 3)
				{
					m_rechargeLineList[i].alpha = 0;
				}
			}

			
		}
		
		PrizeLayout("bottom");
	}

	/// <summary>
	/// Same steps as UpdateRechargeUI, using the consume widgets and m_iExpenseDays as the progress
	/// count.
	/// </summary>
	private void UpdateConsumeUI()
	{
		m_LevelupObj.SetActiveRecursively(false);
		m_ConsumeObj.SetActiveRecursively(true);
		m_RechargeObj.SetActiveRecursively(false);
		m_CollectAPartnerObj.SetActiveRecursively(false);
		m_CollectPartnerObj.SetActiveRecursively(false);
        m_HonourObj.SetActiveRecursively(false);

		m_consumeDayLabel.text = m_curActivityYY.m_strParam[0];
		m_consumeCountLabel.text = m_curActivityYY.m_strRemark1;

		string[] recharge = m_curActivityYY.m_strRemark2.Split(';');
		int length = 0;
		for( int i = 0; i < recharge.Length; i++)
		{
			if( recharge[i] != string.Empty)
				length ++;
		}

		int[] reward = new int[length];
		for( int i = 0; i < reward.Length; i++)
		{
			if( recharge[i] != string.Empty)
			{
				reward[i] = Convert.ToInt32( recharge[i]);
			}
		}

		for( int i = 0; i < 4; i++)
		{

			if( i < reward.Length)
			{
				m_consumeDescList[i].text = string.Format(GameUI.Get().GetDicText(12563), reward[i]);
				m_consumeGreyList[i].alpha = 1;
				if (i < reward.Length-1)
				{
					m_consumeLineList[i].alpha = 1;
				}
				else if( i < 3)
				{
					m_consumeLineList[i].alpha = 0;
				}
				if( reward[i] <= m_curActivityYY.m_iExpenseDays)
				{
					// bright
					m_consumeBrightList[i].alpha = 1;
					m_consumeDescList[i].color = Color.yellow;
				}
				else
				{
					// grey
					m_consumeBrightList[i].alpha = 0;
					m_consumeDescList[i].color = Color.gray;
				}
			}
			else
			{
				m_consumeDescList[i].text = string.Empty;
				m_consumeGreyList[i].alpha = 0;
				m_consumeBrightList[i].alpha = 0;
				if( i < 3)
				{
					m_consumeLineList[i].alpha = 0;
				}
			}
			
			
		}

		PrizeLayout("bottom");
	}

	/// <summary>
	/// m_strParam[0] lists the required partner item ids separated by ';', with empty entries
	/// dropped. Slots beyond that list stay cleared.
	/// </summary>
	private void UpdatePartnerCollectUI()
	{
		m_LevelupObj.SetActiveRecursively(false);
		m_ConsumeObj.SetActiveRecursively(false);
		m_RechargeObj.SetActiveRecursively(false);
		m_CollectAPartnerObj.SetActiveRecursively(false);
		m_CollectPartnerObj.SetActiveRecursively(true);
        m_HonourObj.SetActiveRecursively(false);
		m_collectPartnerLabel.text = GameUI.Get().GetDicText(12561);

		for( int i = 0; i < m_partnerList.Count; i++)
		{
			m_partnerList[i].clear();
		}

		string partnerStr = m_curActivityYY.m_strParam[0];
		string[] partnerList = partnerStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		for( int i = 0; i < partnerList.Length && i < m_partnerList.Count; i++)
		{
			m_partnerList[i].m_Item = Item.GetItem( Convert.ToInt32(partnerList[i]), 0);
			m_partnerList[i].Refresh(m_partnerList[i].m_Item);
		}

		for( int i = 0; i < m_partnerList.Count; i++)
		{
			// A slot without an item shows the unlit frame. A partner whose id is missing from the
			// player's m_GeneralDic gets a grey icon, and an owned one gets a white icon and the
			// lit frame.
			if (m_partnerList[i].m_Item == null)
			{
				m_noticeLabelList[i].text = string.Empty;
				m_bgList[i].spriteName = "renwukuang1 (2)";
			}
			else if ( !GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(Convert.ToInt32(partnerList[i])))
			{
				m_noticeLabelList[i].text = string.Empty;
				m_partnerList[i].m_iconSprite.color = Color.gray;
				m_bgList[i].spriteName = "renwukuang1 (2)";
			}
			else
			{
				m_noticeLabelList[i].text = string.Empty;
				m_partnerList[i].m_iconSprite.color = Color.white;
				m_bgList[i].spriteName = "renwukuang1 (1)";
			}
		}

		PrizeLayout("bottom");
	}

	private void UpDateAPartnerCollect()
	{
		m_LevelupObj.SetActiveRecursively(false);
		m_ConsumeObj.SetActiveRecursively(false);
		m_RechargeObj.SetActiveRecursively(false);
		m_CollectAPartnerObj.SetActiveRecursively(true);
		m_CollectPartnerObj.SetActiveRecursively(false);
        m_HonourObj.SetActiveRecursively(false);

		int hasGotCount = GameMain.m_sGameMain.m_Me.m_Data.JiaPartnerCnt;

		// set stars state
		for( int i = 0; i < m_stateSprite.Count/3; i++)
		{
			if( i <= hasGotCount-1)
			{
				m_stateSprite[i*3+0].spriteName = (i+1).ToString()+" (1)";
				m_stateSprite[i*3+1].spriteName = "jia (1)";
				m_stateSprite[i*3+2].spriteName = "youzhi (1)";
			}
			else
			{
				m_stateSprite[i*3+0].spriteName = (i+1).ToString()+" (2)";
				m_stateSprite[i*3+1].spriteName = "jia (2)";
				m_stateSprite[i*3+2].spriteName = "youzhi (2)";
			}
		}

		PrizeLayout("right");
	}

	/// <summary>
	/// "bottom" and "right" move the prize slots and the button; "null" hides the slots and the
	/// divider; any other string changes nothing. Neither "bottom" nor "right" reactivates slots
	/// hidden by "null".
	/// </summary>
	private void PrizeLayout(string pos)
	{
		if( pos == "bottom")
		{
			for( int i = 0; i < m_prizeBagItemList.Count; i++)
			{
				m_prizeBagItemList[i].transform.localPosition = m_bottomPrizeV3[i];
			}

			m_prizeBtn.transform.localPosition = m_rightPrizeBtnV3;
			m_HonourFenGeSprite.enabled = true;
		}
		else if( pos == "right")
		{
			for( int i = 0; i < m_prizeBagItemList.Count; i++)
			{
				m_prizeBagItemList[i].transform.localPosition = m_rightPrizeV3[i];
			}

			m_prizeBtn.transform.localPosition = m_centerPrizeBtnV3;
		    m_HonourFenGeSprite.enabled = true;
		}
        else if (pos == "null")
        {
            foreach (BagItemBroad m_item in m_prizeBagItemList)
            {
                m_item.transform.gameObject.SetActiveRecursively(false);
            }
            m_HonourFenGeSprite.enabled = false;
        }
	}

	/// <summary>
	/// Changing page reselects the first activity of the new page through UpdateView(true). At page
	/// 1 nothing is redrawn.
	/// </summary>
	public void PageLeft()
	{
		if( m_iCurPage > 1)
		{
			m_iCurPage--;
			UpdateView(true);
		}
		else
		{
			m_iCurPage = 1;
		}
	}

	/// <summary>
	/// At the last page m_iCurPage is pinned to m_iTotalPage without a redraw. With zero pages this
	/// sets it to 0.
	/// </summary>
	public void PageRight()
	{
		if( m_iCurPage < m_iTotalPage)
		{
			m_iCurPage++;
			UpdateView(true);
		}
		else
		{
			m_iCurPage = m_iTotalPage;
		}
	}

	/// <summary>
	/// Index 7, for example, gives 7 / 5 + 1 = 2. An id missing from the list makes IndexOf return
	/// -1, and -1 / 5 truncates to 0, so the result is page 1.
	/// </summary>
	private int GetActivityPageNum(int activityId)
	{
		return ActivityYYNewManager.Get().m_yynewData.m_activityIdList.IndexOf(activityId)/m_countPerPage+1;
	}

	

	/// <summary>
	/// Turns on the left or right arrow tween when a FINISHED activity lies on an earlier or later
	/// page; activities on the current page affect neither. The tweens are reset beforehand in
	/// UpdateView.
	/// </summary>
	private void CheckBlingArrow()
	{
		bool left = false;
		bool right = false;

		ActivityYYDataNew m_data = ActivityYYNewManager.Get().m_yynewData;

		for( int i = 0; i < m_data.m_activityIdList.Count; i++)
		{
			if( m_data.m_activityDic[m_data.m_activityIdList[i]].m_State == MarketActivityStateNew.FINISHED)
			{
				if( GetActivityPageNum(m_data.m_activityIdList[i]) < m_iCurPage)
				{
					left = true;
				}
				else if( GetActivityPageNum(m_data.m_activityIdList[i]) > m_iCurPage)
				{
					right = true;
				}
			}
		}

		if( left)
		{
			m_leftColor.enabled = true;
		}

		if( right)
		{
			
			m_rightColor.enabled = true;
		}

		BlingTopTitle();
	}

	// title blink
	private void BlingTopTitle()
	{
		// Each title slot pairs with the m_tweenScaleList entry at the same index, so that list
		// must be at least as long as m_titleScriptList.
		for( int i = 0; i < m_titleScriptList.Count; i++)
		{
			if( m_titleScriptList[i].m_data != null && m_titleScriptList[i].m_data.m_State == MarketActivityStateNew.FINISHED)
			{
				m_tweenScaleList[i].enabled = true;
				m_tweenScaleList[i].GetComponent<UISprite>().alpha = 1;
			}
			else
			{
				m_tweenScaleList[i].enabled = false;
				m_tweenScaleList[i].GetComponent<UISprite>().alpha = 0;
			}
		}
	}
}
