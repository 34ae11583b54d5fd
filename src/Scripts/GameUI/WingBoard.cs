using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 翅膀面板
/// </summary>
public class WingBoard : MonoBehaviour 
{
	/// <summary>
	/// Two tabs of the board. ChangeTag switches between the Rank panel and the Level panel
	/// according to this value.
	/// </summary>
	public enum EMTAG
    {
        TAG_RANK,
        TAG_LEVEL,
    }

	/*以下为升阶界面控件*/
    private UILabel m_lblNameAndRank;
	// 元宝
	UILabel m_lblYuanBao;
	UILabel m_lblYuanBaoCost;
	// 背景类控件
	UILabel m_lblLeftTitle;
	UILabel m_lblBlessTitle;
	// 进度条
	UILabel m_lblBless;
	UISlider m_SliderBless;
	UISlider m_SliderEffect;

	/// <summary>
	/// Rows in both tables are looked up by string keys. Wing rows are keyed by a wing id, level
	/// rows by a wing level number.
	/// </summary>
	Table m_TableWing;
	Table m_TableLv;
	
	/// <summary>
	/// 效果播放状态
	/// </summary>
	bool m_bEffectStart = false;

	/// <summary>
	/// Seven bonus labels, filled from Parameter1 to Parameter7 of the wing row. The parent item of
	/// a label is scaled to zero when its value is 0.
	/// </summary>
	List<UILabel> m_ValueList = new List<UILabel>();
	List<WingDan> m_RankDanList = new List<WingDan>();
	/// <summary>
	/// One-based rank page shown on the Rank panel. UpdateWingValue adds it to a fixed base to
	/// build the wing row key.
	/// </summary>
	int m_iCurPage = 1;
	/// <summary>
	/// Overwritten in Awake from the WingUpRankMax global text. Roll uses it as the upper bound.
	/// </summary>
	int m_iTotalPage = 7;

	/*以下为进阶界面控件*/	
	UITexture m_RankModel;
	UILabel m_lblRightTitle2;
	UILabel m_lblNameAndLV;
	UILabel m_lblProduct;

	
	public UILabel m_lblTime;
	public UISlider m_SliderTime;
	UISlider m_SliderLv;
	UILabel m_lblLvJinDuZhi;
	UITexture m_LevelModel;

	GameObject m_goRankPanel;
	GameObject m_goLevelPanel;

	UICheckbox m_CheckLevel;

	/// <summary>
	/// Static, so the chosen tab outlives any single board instance.
	/// </summary>
	public static EMTAG s_eCurTag = EMTAG.TAG_LEVEL;
	List<WingPartner> m_PartnerList = new List<WingPartner>();
	List<WingDan> m_LevelDanList = new List<WingDan>();
	/// <summary>
	/// Filled in InitValue in this order: 0-3 are current-level HP/Atk/Def/Rage, 4-7 are the
	/// next-level values, and 8-11 are the Rank/Value labels.
	/// </summary>
	List<UILabel> m_lblList = new List<UILabel>();


	WingData m_Data;
	////////////////////////////////////////////////////////////////////////
	
	void Awake()
	{
		// Must run first, because every later step, including Start and Reset, dereferences the
		// controls it finds. A missing child path throws a NullReferenceException here.
		InitValue();
		
		gameObject.BroadcastMessage( "SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver );
        gameObject.BroadcastMessage( "SetLabel", -4, SendMessageOptions.DontRequireReceiver ); // Font_小字体_微软黑

		// Puts this board where other code can reach it, through WingManager.Get().m_Board.
		WingManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add( WingManager.Get() );

		m_TableWing = TableManager.Get().GetTableFrom( "wing_main" );
		m_TableLv = TableManager.Get().GetTableFrom( "wing_upgrade" );

		m_Data = WingManager.Get().m_data;

		// Convert.ToInt32 throws a FormatException if the global text is not a whole number.
		m_iTotalPage = System.Convert.ToInt32( GameUI.Get().GetGlobalText( "WingUpRankMax" ) );

	}
	void Start()
	{
		m_lblRightTitle2.text = GameUI.Get().GetDicText( 10362 );  // "属性升级"
		m_lblBlessTitle.text = GameUI.Get().GetDicText( 10361 );  // "祝福值"
		// These maxima must be set before Reset. Reset reaches UpdateWingValue, which checks
		// m_iMaxRankLv, and LevelUp, which checks m_iMaxLevel.
		m_Data.m_iMaxRankLv = System.Convert.ToInt32( GameUI.Get().GetGlobalText( "WingUpRankMax" ) );
		m_Data.m_iMaxLevel = System.Convert.ToInt32( GameUI.Get().GetGlobalText( "WingUpgradeMax" ) );
		Reset();
	}
	void InitValue()
	{
		m_goRankPanel = transform.FindChild( "Rank" ).gameObject;
		m_goLevelPanel = transform.FindChild( "Level" ).gameObject;
		m_CheckLevel = transform.FindChild( "Tag/Checkbox(level)" ).GetComponent<UICheckbox>();
		
		m_lblNameAndRank = transform.FindChild( "Rank/Label(rankAndName)" ).GetComponent<UILabel>();
		m_lblYuanBao = transform.FindChild( "Rank/Label(YuanBao)" ).GetComponent<UILabel>();
		m_lblLeftTitle = transform.FindChild( "Rank/Label(left)" ).GetComponent<UILabel>();
		
		m_lblBlessTitle = transform.FindChild( "Rank/Label(blessTitle)" ).GetComponent<UILabel>();
		m_lblRightTitle2 = transform.FindChild( "Level/Label(rightButtom)" ).GetComponent<UILabel>();
		m_SliderBless = transform.FindChild( "Rank/Progress Bar(bless)" ).GetComponent<UISlider>();
		m_SliderEffect = transform.FindChild( "Rank/Progress Bar(effect)" ).GetComponent<UISlider>();
		m_lblBless = m_SliderBless.transform.FindChild( "Label" ).GetComponent<UILabel>();
		m_lblYuanBaoCost = transform.FindChild( "Rank/Button(UseYuanBao)/Label" ).GetComponent<UILabel>();

		
		m_RankModel = transform.FindChild( "Rank/Model" ).GetComponent<UITexture>();
		for( int i = 0;i < 7;++i )
		{
			m_ValueList.Add( transform.FindChild( "Rank/Add/item" + i + "/Label" ).GetComponent<UILabel>() );
		}
		for( int i = 0;i < 3;++i )
		{
			WingDan dan = transform.FindChild( "Rank/Dan/item" + i ).GetComponent<WingDan>();
			m_RankDanList.Add( dan );
		}

		m_lblProduct = transform.FindChild( "Level/Label(product)" ).GetComponent<UILabel>();
		m_lblNameAndLV = transform.FindChild( "Level/Label(lv+name)" ).GetComponent<UILabel>();
		m_lblTime = transform.FindChild( "Level/Progress Bar(time)/Label" ).GetComponent<UILabel>();
		m_SliderTime = transform.FindChild( "Level/Progress Bar(time)" ).GetComponent<UISlider>();
		m_SliderLv = transform.FindChild( "Level/Progress Bar(Lv)" ).GetComponent<UISlider>();
		m_lblLvJinDuZhi = m_SliderLv.transform.FindChild( "Label" ).GetComponent<UILabel>();
		m_LevelModel = transform.FindChild( "Level/Model" ).GetComponent<UITexture>();
		for( int i = 0;i < 4;++i )
		{
			WingPartner partner = transform.FindChild( "Level/Partner/item" + i ).GetComponent<WingPartner>();
			// Partner indices are one-based: the item0 to item3 children get 1 to 4.
			partner.m_iIndex = i + 1;
			m_PartnerList.Add( partner );
		}

		for( int i = 0;i < 3;++i )
		{
			WingDan dan = transform.FindChild( "Level/Dan/item" + i ).GetComponent<WingDan>();
			m_LevelDanList.Add( dan );
		}
		for( int i = 0; i < 4; ++i )
		{
			m_lblList.Add( transform.FindChild( "Level/CurLv/Label" + i ).GetComponent<UILabel>() );
		}
		for( int i = 0; i < 4; ++i )
		{
			m_lblList.Add( transform.FindChild( "Level/NextLv/Label" + i ).GetComponent<UILabel>() );
		}
		for( int i = 0; i < 4; ++i )
		{
			m_lblList.Add( transform.FindChild( "Rank/Value/Label" + i ).GetComponent<UILabel>() );
		}

		// m_PubList is public and filled from outside. The two color assignments below need at
		// least two entries.
		foreach( UISprite sprite in m_PubList )
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
		}
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		m_PubList[1].color = GameUI.Get().m_BGColor2;
	}
	public void Reset()
	{
		m_CheckLevel.isChecked = true;

        SetYuHuaPartner();

		m_SliderEffect.transform.localScale = Vector3.zero;
		// The last digit of the wing id is the rank. For example, base + 3 gives 3. Mathf.Max
		// keeps the page at 1 or more when the id ends in 0.
		m_iCurPage = Mathf.Max( 1, GameMain.m_sGameMain.m_Me.m_iWingId % 10 );
        
		// Passing merr = 0 makes SetRankDan also redraw the rank page through UpdateWingValue.
		RankUp( m_Data.m_iCurBless, GameMain.m_sGameMain.m_Me.m_iWingId, 0 );
		SetLevelDan( m_Data.m_iLowCnt );
		LevelUp( m_Data.m_iJinDuZhi, GameMain.m_sGameMain.m_Me.m_iWingLv );
		// Reset always ends on the Level tab, matching the checkbox set at the top.
		ChangeTag( EMTAG.TAG_LEVEL );

		SetTime( m_Data.m_iTotalTime, m_Data.m_iSurplusTime );
	}

	/// <summary>
	/// 每一帧更新一次进度条效果
	/// </summary>
	float delta = 0f;
	/// <summary>
	/// Fill of the effect bar, from 0 to 1. EffectStart resets it to 0.
	/// </summary>
	float raw = 0f;
	void Update()
	{
		if( m_bEffectStart && m_SliderEffect != null )
		{
			delta += Time.deltaTime;
			// Advances 0.1 per 1/30 s tick, so about ten ticks fill the bar and one more ends it.
			// Only one tick runs per frame, so at low frame rates the effect takes longer than its
			// nominal time.
			float rate = 1 / 30f;
			if( delta >= rate )
			{
				delta -= rate;
				if( raw < 1.0f )
				{
					raw += 0.1f;

					m_SliderEffect.sliderValue = raw;
				}
				else
				{
					m_bEffectStart = false;
					m_SliderEffect.transform.localScale = Vector3.zero;
					// The rank-up request is only sent once the bar animation finishes.
					EffectEnd();
				}
			}
		}
	}
	/// <summary>
	/// Up stops at m_iTotalPage. Down stops at the player's current rank, so pages below the owned
	/// rank cannot be browsed.
	/// </summary>
	void Roll( int dir ) // 1 == up , 0 == down
	{
		if( dir == 1 )
		{
			m_iCurPage = m_iCurPage < m_iTotalPage ? m_iCurPage + 1 : m_iTotalPage;
		}
		else
		{
			int curWingLv = GameMain.m_sGameMain.m_Me.m_iWingId % 10;
			m_iCurPage = m_iCurPage > curWingLv ? m_iCurPage - 1 : curWingLv;
		}

		UpdateWingValue();
	}

	void UpdateWingValue()
	{
		// Out-of-range pages, including 0 from ChangeTag, leave the panel unchanged.
		if( m_iCurPage <= 0 || m_iCurPage > m_Data.m_iMaxRankLv ) return;

		int wingid = 1000001000 + m_iCurPage;

		// The ratio is set before getMe builds the model material for the rank texture.
		UICharacterManager.Get().setRatio( m_RankModel.transform.localScale.x,m_RankModel.transform.localScale.y,1.85f );
		m_RankModel.material = UICharacterManager.Get().getMe( (int)GameMain.m_sGameMain.m_Me.GetGUID(),wingid );
		m_lblYuanBaoCost.text = m_TableWing.GetIniData( wingid.ToString(), "YuanbaoNum" );
        m_lblNameAndRank.text = m_TableWing.GetIniData( wingid.ToString(), "Rank" ) + GameUI.Get().GetDicText( 10363 ) +"  "+ m_TableWing.GetIniData( wingid.ToString(), "Name" );
		m_lblList[9].text = m_TableWing.GetIniData( wingid.ToString(), "Parameter0" );
        m_lblList[8].text = m_TableWing.GetIniData( wingid.ToString(), "Parameter0" );
        m_lblList[10].text = m_TableWing.GetIniData( wingid.ToString(), "Parameter0" );
        m_lblList[11].text = m_TableWing.GetIniData( wingid.ToString(), "Parameter0" );
		// Parameter i goes to m_ValueList[i-1], formatted with dictionary entry 10350 + i. For
		// example, Parameter3 uses entry 10353 and label index 2.
		for( int i = 1; i <= 7; ++i )
		{
			int value = System.Convert.ToInt32( m_TableWing.GetIniData( wingid.ToString(), "Parameter" + i ) );
			if( value == 0 )
			{
				m_ValueList[i - 1].transform.parent.localScale = Vector3.zero;
			}
			else
			{
				m_ValueList[i - 1].transform.parent.localScale = Vector3.one;
				m_ValueList[i - 1].text = string.Format( GameUI.Get().GetDicText( 10350 + i ), value );
			}
		}
	}
	void ChangeTag( EMTAG tag )
	{
		s_eCurTag = tag;
		switch( tag )
		{
			case EMTAG.TAG_RANK:
				{
					m_goRankPanel.SetActiveRecursively( true );
					m_goLevelPanel.SetActiveRecursively( false );
					// No Mathf.Max here, so a wing id ending in 0 gives page 0 and UpdateWingValue
					// returns without drawing.
					m_iCurPage = GameMain.m_sGameMain.m_Me.m_iWingId % 10;
					UpdateWingValue();
					break;
				}
			case EMTAG.TAG_LEVEL:
				{
					m_goRankPanel.SetActiveRecursively( false );
					m_goLevelPanel.SetActiveRecursively( true );
					LevelUp( m_Data.m_iJinDuZhi, GameMain.m_sGameMain.m_Me.m_iWingLv );
					UICharacterManager.Get().setRatio( m_LevelModel.transform.localScale.x,m_LevelModel.transform.localScale.y,1.85f );
					m_LevelModel.material = UICharacterManager.Get().getMe( (int)GameMain.m_sGameMain.m_Me.GetGUID(),-1 );
					break;
				}
		}
	}
	/// <summary>
	/// Validates the next rank before starting the bar. With a current id ending in 5, the new id
	/// ends in 6, and 6 is compared with m_iMaxRankLv.
	/// </summary>
	public void EffectStart( byte type, int DanID, int cost )	// type == 1, yuanbao; type == 2, dan; type == 0, free
	{
		int wingID = GameMain.m_sGameMain.m_Me.m_iWingId;
		int wingIDNew = wingID + 1;
                int wingLv = wingIDNew % 10;
		if( wingLv > m_Data.m_iMaxRankLv )
		{
			ScreenFlowWordMgr.Get().Add( GameUI.Get().GetDicText( 10368 ), 0 );
			return;
		}

		// The required wing level comes from the row of the next rank, not the current one.
		int needLv = System.Convert.ToInt32( m_TableWing.GetIniData( wingIDNew.ToString(), "NeedWingLv" ) );
		if( GameMain.m_sGameMain.m_Me.m_iWingLv < needLv )
		{
			ScreenFlowWordMgr.Get().Add( string.Format( GameUI.Get().GetDicText( 10369 ), needLv ), 0 ); // 翅膀等级不足xx级
			return;
		}

		// Calling this again while the bar is running restarts the bar and overwrites the stored
		// request values.
		m_bEffectStart = true;
		m_SliderEffect.transform.localScale = Vector3.one;
		raw = 0f;
		m_SliderEffect.sliderValue = 0f;

		mbType = type;
		miDanID = DanID;
		miCost = cost;
	}
	/// <summary>
	/// Pending request values, held from EffectStart until EffectEnd sends them.
	/// </summary>
	byte mbType = 0;
	int miDanID = 0;
	int miCost = 0;
	void EffectEnd()
	{
		SendWingRankUpMsg msg = new SendWingRankUpMsg();
		msg.mType = mbType;
		msg.mItemId = miDanID;
		msg.mItemCnt = miCost;
		msg.Send();
	}

	/// <summary>
	/// A wing id of 0 skips everything. Any nonzero merr refreshes the dan slots without redrawing
	/// the rank page; RefreshDan passes 5 for this.
	/// </summary>
	void SetRankDan( byte merr )
	{
		int wingID = GameMain.m_sGameMain.m_Me.m_iWingId;
        if (wingID == 0)
        {
            return;
        }
		// Required counts and item ids come from the current wing row. Owned counts come from the
		// bag.
		int num1 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "ItemNum1" ) );
		int num2 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "ItemNum2" ) );
		int num3 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "ItemNum3" ) );
		int id1 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "Item1" ) );
		int id2 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "Item2" ) );
		int id3 = System.Convert.ToInt32( m_TableWing.GetIniData( wingID + string.Empty, "Item3" ) );
		int own1 = BagManager.Get().GetTypeItemCountInBag( id1 );
		int own2 = BagManager.Get().GetTypeItemCountInBag( id2 );
		int own3 = BagManager.Get().GetTypeItemCountInBag( id3 );
		m_RankDanList[0].SetData( 0, id1, num1, own1 );
		m_RankDanList[1].SetData( 0, id2, num2, own2 );
		m_RankDanList[2].SetData( 0, id3, num3, own3 );

		m_iCurPage = GameMain.m_sGameMain.m_Me.m_iWingId % 10;
		if( merr == 0 )
		{
			UpdateWingValue();
		}
	}
	public void RankUp( int bless, int WingID, byte merr )
	{
		int blessMax = System.Convert.ToInt32( m_TableWing.GetIniData( WingID.ToString(), "BlessingMax" ) );
		// Mathf.Max avoids division by zero. For example, bless 30 with BlessingMax 120 gives
		// 0.25.
		m_SliderBless.sliderValue = (float)bless / Mathf.Max( 1, (float)blessMax );
		m_lblBless.text = "" + bless;
		SetRankDan( merr );

		UpdataYuanBao();
	}
	public void SetYuHuaPartner()
	{
		// An empty YuHua list gives 0 to all four partners. Otherwise the list is read at indices
		// 0 to 3.
		bool bhaveyuhua = m_Data.m_YuHuaList.Count > 0;
		for( int i = 0; i < 4; ++i )
		{
            m_PartnerList[i].SetData( bhaveyuhua ? WingManager.Get().m_data.m_YuHuaList[i] : 0 );
		}

        ButtomTime();
	}

	void UpdataYuanBao()
	{
		m_lblYuanBao.text = GameMain.m_sGameMain.m_Me.GetYuanBao().ToString();
	}
	public void SetTime( int TotalTime, int SurPlusTime )
	{
		if( m_lblTime != null )
		{
			// Seconds are multiplied by 1000 before formatting.
			m_lblTime.text = BufferBroad.Get().TimeFormat( SurPlusTime * 1000 );
		}
		if( m_SliderTime != null )
		{
			// Elapsed fraction. For example, total 3600 with 900 remaining gives 0.75. A total of
			// 0 divides by 1 instead.
			m_SliderTime.sliderValue = (float)(TotalTime - SurPlusTime) / Mathf.Max( 1, TotalTime );
		}
		ButtomTime();
	}

	void ButtomTime()
	{
		// A rate count of 0 is shown as "MAX".
		string rate = m_Data.m_iRateCnt == 0 ? "MAX" : m_Data.m_iRateCnt.ToString();
        m_lblProduct.text = string.Format( GameUI.Get().GetDicText( 10365 ), rate );
	}
	public void SetLevelDan( int LowNum )
	{
		int wingLv = GameMain.m_sGameMain.m_Me.m_iWingLv;

		// The item ids of the second and third dan slots come from global text, not from the level
		// table.
		int BigDan = System.Convert.ToInt32( GameUI.Get().GetGlobalText( "WingUpgradeItemM" ) );
		int MaxDan = System.Convert.ToInt32( GameUI.Get().GetGlobalText( "WingUpgradeItemH" ) );

		int numLow = System.Convert.ToInt32( m_TableLv.GetIniData( wingLv.ToString(), "ItemNum1" ) );
		int numBig = System.Convert.ToInt32( m_TableLv.GetIniData( wingLv.ToString(), "ItemNum2" ) );
		int numMax = System.Convert.ToInt32( m_TableLv.GetIniData( wingLv.ToString(), "ItemNum3" ) );
		int own2 = BagManager.Get().GetTypeItemCountInBag( BigDan );
		int own3 = BagManager.Get().GetTypeItemCountInBag( MaxDan );
		// The first slot uses a fixed item id, and its owned count is the LowNum passed in rather
		// than a bag count.
		m_LevelDanList[0].SetData( 0, 2700101, numLow, LowNum );
		m_LevelDanList[1].SetData( 1, BigDan, numBig, own2 );
		m_LevelDanList[2].SetData( 1, MaxDan, numMax, own3 );
	}
	public void LevelUp( int JinDuZhi, int wingLv )
	{
		string wingName = m_TableWing.GetIniData( GameMain.m_sGameMain.m_Me.m_iWingId.ToString(), "Name" );
		m_lblNameAndLV.text = wingName + "  " + wingLv + GameUI.Get().GetDicText( 10284 );

		m_lblList[0].text = m_TableLv.GetIniData( wingLv.ToString(), "HP" );
		m_lblList[1].text = m_TableLv.GetIniData( wingLv.ToString(), "Atk" );
		m_lblList[2].text = m_TableLv.GetIniData( wingLv.ToString(), "Def" );
		m_lblList[3].text = m_TableLv.GetIniData( wingLv.ToString(), "Rage" );
		
		// Below the maximum level, the next-level row supplies the progress target and the preview
		// stats. At the maximum, dashes and "MAX/MAX" are shown.
		if( wingLv < m_Data.m_iMaxLevel )
		{
			int MaxJinDu = System.Convert.ToInt32( m_TableLv.GetIniData( wingLv + string.Empty, "NextGradeNeeds" ) );
			m_SliderLv.sliderValue = (float)JinDuZhi / Mathf.Max( 1, MaxJinDu );
			m_lblLvJinDuZhi.text = "" + JinDuZhi + "/" + MaxJinDu;

			m_lblList[4].text = m_TableLv.GetIniData( (wingLv + 1).ToString(), "HP" );
			m_lblList[5].text = m_TableLv.GetIniData( (wingLv + 1).ToString(), "Atk" );
			m_lblList[6].text = m_TableLv.GetIniData( (wingLv + 1).ToString(), "Def" );
			m_lblList[7].text = m_TableLv.GetIniData( (wingLv + 1).ToString(), "Rage" );
		}
		else
		{
            m_lblList[4].text = "--";
            m_lblList[5].text = "--";
            m_lblList[6].text = "--";
            m_lblList[7].text = "--";
			m_SliderLv.sliderValue = 0.0f;
			m_lblLvJinDuZhi.text = "MAX/MAX";
		}

		SetLevelDan( m_Data.m_iLowCnt );
	}

    public List<UISprite> m_PubList = new List<UISprite>();
	/// <summary>
	/// Refreshes both dan groups without redrawing the rank page.
	/// </summary>
	public void RefreshDan()
	{
		SetLevelDan( m_Data.m_iLowCnt ); 
		SetRankDan( (byte)5 );
	}
	void RollLeft()
	{
		Roll( 0 );
	}
	void RollRight()
	{
		Roll( 1 );
	}
	void Close()
	{
        WingManager.Get().Show( false );
	}
	void UseYuanBaoUpRank()
	{
		int id = 1000001000 + m_iCurPage;
		// The cost is read from the row of the page being viewed, not from the current wing id.
		int cost = System.Convert.ToInt32( m_TableWing.GetIniData( id.ToString(), "YuanbaoNum" ) );
		EffectStart( 1, 0, cost );
	}
	/// <summary>
	/// Only a checked event switches tabs, so the uncheck that comes with switching to the other
	/// tab is ignored.
	/// </summary>
	void CheckRank( bool IsChecked )
	{
		if( IsChecked )
		{
			ChangeTag( EMTAG.TAG_RANK );
		}
	}
	void CheckLevel( bool IsChecked )
	{
		if( IsChecked )
		{
			ChangeTag( EMTAG.TAG_LEVEL );
		}
	}
}
