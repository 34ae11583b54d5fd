/*
 * Drives the DanGuardCoverBoard panel. Start registers the board with DanGuardCoverManager, skins
 * its sprites from the shared background atlas and fills in localized text. It then shows one of
 * four cover panels, chosen by the sweep state in the manager's m_danGuardData. The challenge,
 * sweep, finish-sweep, double-prize and prize actions each check the player's stage state, tries,
 * level, VIP level or yuanbao before they send the matching SeReDanGuard message; some first
 * request a helper list or show a confirmation popup. Readouts are pulled from GameMain's player
 * data and the manager's data each time UpdateUI or UpdateSweepTime runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DanGuardCoverBoard : MonoBehaviour
{
    public List<UISprite> bgList = new List<UISprite>();
    public List<UISprite> fengexianList = new List<UISprite>();
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> huawenList = new List<UISprite>();
    public UISprite tagSprite;
    public UISprite closeSprite;
    public UISprite buffSprite;
    public UILabel m_IntroduceLabel;
    public UILabel m_buffLabel;
    public UILabel m_buffinfoLabel;
    public UILabel m_BestStageLabel;
    public UILabel m_RemainGuardTimesLabel;
    public UILabel m_sweepTimeLabel;
    public UILabel m_cover2Label;
    public UILabel m_cover3Label;
    public UILabel m_cover4Label;
	public UISprite m_ChallengeSprite;
	public UILabel m_BestStageLevelLabel;
	public UILabel m_PassLevelLabel;
    public GameObject m_PassButton;
    public GameObject Cover1Obj;
    public GameObject Cover2Obj;
    public GameObject Cover3Obj;
    public GameObject Cover4Obj;
    public UISlider m_sweepSlider;

    void Start()
    {
        // Registers this board on the manager and adds the manager to GameUI's game list. This
        // happens first, so the board can be reached through the manager before UpdateUI runs
        // further down.
        DanGuardCoverManager.Get().m_coverBoard = this;
        GameUI.Get().m_GameList.Add(DanGuardCoverManager.Get());

        for (int i = 0; i < bgList.Count; ++i)
        {
            bgList[i].atlas = GameUI.Get().m_PubBGAtlas;
            bgList[i].spriteName = "bg";

            // The tint is picked by the sprite's object name. Any name that holds the digit 1 or 2
            // gets m_BGColor2: "bg2" and "bg12" both do, and so does "bg10" because it contains 1.
            // A name like "bg3" gets m_BGColor1.
            if (bgList[i].name.Contains("1") || bgList[i].name.Contains("2"))
            {
                bgList[i].color = GameUI.Get().m_BGColor2;
            }
            else
            {
                bgList[i].color = GameUI.Get().m_BGColor1;
            }
        }
        
        for (int i = 0; i < fengexianList.Count; ++i)
        {
            fengexianList[i].atlas = GameUI.Get().m_PubBGAtlas;
            fengexianList[i].spriteName = "fengexian";
        }
        
        for (int i = 0; i < huawendituList.Count; ++i)
        {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }
        
        for (int i = 0; i < huawenList.Count; ++i)
        {
            huawenList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawenList[i].spriteName = "huawen";
            // Only the huawen sprites are resized to their source pixel size after their sprite is
            // set; the other lists keep the sizes set in the scene.
            huawenList[i].MakePixelPerfect();
        }

        tagSprite.atlas = GameUI.Get().m_PubBGAtlas;
        tagSprite.spriteName = "tag1";

        closeSprite.atlas = GameUI.Get().m_PubBGAtlas;
        closeSprite.spriteName = "guanbi";
        closeSprite.MakePixelPerfect();

        // Button captions are found by fixed child paths under each cover, so renaming one of
        // those children in the scene makes FindChild return null here.
        Cover1Obj.transform.FindChild("PassButton/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10555);
        Cover2Obj.transform.FindChild("Finish Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10638);
        Cover3Obj.transform.FindChild("GetPrize Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10265);
        Cover4Obj.transform.FindChild("Continue Button/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10639);

        // The introduction text is prefixed with eight spaces, which act as a first-line indent.
        m_IntroduceLabel.text = "        " + GameUI.Get().GetDicText(12500);
        m_buffinfoLabel.text = GameUI.Get().GetDicText(10545);
        UILabel lab = transform.FindChild("Tips Label").GetComponent<UILabel>();
        lab.text = GameUI.Get().GetDicText(12503);
        lab.color = new Color32(255, 231, 0, 255);
        SetFont();

        UpdateUI();

        // Adds the Cover1 challenge button under key 2 of guide entry 28. DanGuardPrepareBoard
        // registers key 3 under the same entry.
        NewComerGuideManager.Get().m_Dic[28].Add(2, transform.FindChild("Cover1/Challenge Button").gameObject);
		// The god region UI is attached under this board at the origin. If that region is not
		// open, the whole cover board is hidden right after being set up.
		GodRegionManager.Get().SetParent(this.transform, Vector3.zero, DanGuardCoverManager.Get());
        if (!GodRegionManager.Get().m_isOpen)
        {
            DanGuardCoverManager.Get().Show(false);
        }
    }

    void SetFont()
    {
        // Sends SetLabel with the shared font to this object and all its children;
        // DontRequireReceiver lets children without that method be skipped without an error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    public void UpdateUI()
    {
        // Refreshes the buff display through the manager, then switches on the sweep state:
        // NO_SWEEP shows Cover1, SWEEPING shows Cover2 and FINISH_SWEEP shows Cover3. Cover4 is
        // hidden in all three cases, and any other state leaves the covers as they were.
        DanGuardCoverManager.Get().UpdateDoubleBuffUI();

        switch (DanGuardCoverManager.Get().m_danGuardData.m_sweepState)
        {
            case enumDanGuardSweepState.NO_SWEEP:
                Cover1Obj.SetActiveRecursively(true);
                Cover2Obj.SetActiveRecursively(false);
                Cover3Obj.SetActiveRecursively(false);
                Cover4Obj.SetActiveRecursively(false);
                ShowCover1();
                break;
            case enumDanGuardSweepState.SWEEPING:
                Cover1Obj.SetActiveRecursively(false);
                Cover2Obj.SetActiveRecursively(true);
                Cover3Obj.SetActiveRecursively(false);
                Cover4Obj.SetActiveRecursively(false);
                ShowCover2();
                break;
            case enumDanGuardSweepState.FINISH_SWEEP:
                Cover1Obj.SetActiveRecursively(false);
                Cover2Obj.SetActiveRecursively(false);
                Cover3Obj.SetActiveRecursively(true);
                Cover4Obj.SetActiveRecursively(false);
                ShowCover3();
                break;
        }
    }

    void ShowCover1()
    {
		// Best stage, remaining tries and historic best come from the player's data; the pass
		// stage comes from the manager's data.
		m_BestStageLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardBestStage.ToString();
		m_RemainGuardTimesLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes.ToString();
		m_BestStageLevelLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardHistoryBestStage.ToString();
		m_PassLevelLabel.text = DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage.ToString();
		// The skip-award manager gets its level by parsing the label just written, so its skip
		// level equals m_danGuardPassStage.
		DanGuardSkipAwardManager.Get().m_danGuardSkipLevel =  int.Parse(m_PassLevelLabel.text);
		
		// Challenge button art: in ACTIVITY_DANHOUSENORMAL it is "kaishi" while the tries equal
		// m_iDanMaxTimes and "zaici" otherwise. ACTIVITY_DANHOUSEREADY shows "jixu", and every
		// other state shows "kaishi".
		switch (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState)
		{
		case enumDanStageState.ACTIVITY_DANHOUSENORMAL:
		{ 
			if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == DanGuardCoverManager.Get().m_danGuardData.m_iDanMaxTimes)
			{
				m_ChallengeSprite.spriteName = "kaishi";
			}
			else 
			{ 			
				m_ChallengeSprite.spriteName = "zaici";
			}
		}break;
		case enumDanStageState.ACTIVITY_DANHOUSEREADY:
			 m_ChallengeSprite.spriteName = "jixu";
			 break;
        default:
             m_ChallengeSprite.spriteName = "kaishi";
			 break;
       }
		

    }

    void ShowCover2()
    {
        string txt = GameUI.Get().GetDicText(10553);
        // beginlevel and endlevel are passed to the localized template as format arguments 0 and
        // 1.
        m_cover2Label.text = string.Format(txt,DanGuardCoverManager.Get().m_danGuardData.beginlevel,DanGuardCoverManager.Get().m_danGuardData.endlevel);
        UpdateSweepTime();
    }

    public void UpdateSweepTime()
    {
        // The cast binds before the multiply, so remaintime is cut to whole units and then scaled
        // by 1000 for TimeFormat: 90.7 becomes 90000. The slider shows the remaining share of
        // totaltime, so 30 of 120 gives 0.25.
        m_sweepTimeLabel.text = BufferBroad.Get().TimeFormat((int)DanGuardCoverManager.Get().m_danGuardData.remaintime * 1000);
        m_sweepSlider.sliderValue = DanGuardCoverManager.Get().m_danGuardData.remaintime / DanGuardCoverManager.Get().m_danGuardData.totaltime;
    }

    void ShowCover3()
    {
        string txt = GameUI.Get().GetDicText(10558);
        m_cover3Label.text = string.Format(txt,DanGuardCoverManager.Get().m_danGuardData.beginlevel,DanGuardCoverManager.Get().m_danGuardData.endlevel);
    }

    /// <summary>
    /// Sets the Cover4 text from endlevel on every call. The panels are swapped only when show is
    /// true, so the default call just refreshes the text.
    /// </summary>
    public void ShowCover4(bool show = false)
    {
        string txt = GameUI.Get().GetDicText(10559);
        m_cover4Label.text = string.Format(txt,DanGuardCoverManager.Get().m_danGuardData.endlevel);
        if (show)
        {
            Cover1Obj.SetActiveRecursively(false);
            Cover2Obj.SetActiveRecursively(false);
            Cover3Obj.SetActiveRecursively(false);
            Cover4Obj.SetActiveRecursively(true);
        }
    }

    void BeginChallenge()
    {
        // A player below activeLevel gets a flowing notice with activeLevel formatted in, and the
        // challenge stops.
        if (GameMain.m_sGameMain.m_Me.GetLevel() < DanGuardCoverManager.Get().m_danGuardData.activeLevel)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12536),DanGuardCoverManager.Get().m_danGuardData.activeLevel), 0);
            return;
        }

        // In ACTIVITY_DANHOUSE with zero tries the challenge is refused with a notice. Otherwise,
        // when IsStartFromStage1 is true, the helper list is requested and the challenge is sent
        // from its callback; in any other case stored helper info is cleared and the challenge is
        // sent at once.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSE && GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == 0)
        {
            ScreenFlowWordMgr.Get().Add(10179);
        }
        else
        {
            if (IsStartFromStage1())
            {
                HelpfulPartnerManager.Get().SendApplyHelpfulList(SendChallengeMsg,BP_MAP_TYPE.MAP_TYPE_DANHOUSE);
            }
            else
            {
                HelpfulPartnerManager.Get().m_Data.ClearHelpfulSpcInfo();
                SendChallengeMsg();
            }
        }
    }

    // the skip button: the skip-award board shows what skipping to the pass level gives, and skips
    void ShowSkipAward()
    {
        DanGuardSkipAwardManager.Get().Show(true);
    }

    void SendChallengeMsg()
    {
        SeReDanGuardChallengeMsg msg = new SeReDanGuardChallengeMsg();
        // iErrorId 0 marks the request from this cover board, while DanGuardPrepareBoard sends the
        // same message with 1. The board closes right after sending, without waiting for a reply.
        msg.iErrorId = 0;
        msg.Send();		
        Close();
    }

    void Close()
    {
		GodRegionManager.Get().Show(false);
		// The scene change is requested only while the current map is MAP_TYPE_DANHOUSE; on any
		// other map Close just hides the god region.
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{		
			GameMain.m_sGameMain.RequestChangeScene(8100, false);
		}
    }

    void DoublePrizeBuff()
    {
        // Does nothing once the buff is on. The yuanbao balance is checked against
        // m_danGuardBuffCost before the popup opens, and that cost is formatted into the
        // confirmation text. SendDoubleBuffMsg is bound to the second button and sends without
        // checking the balance again.
        if (!DanGuardCoverManager.Get().m_danGuardData.bBuff)
        {
            if (GameMain.m_sGameMain.m_Me.GetYuanBao() < DanGuardCoverManager.Get().m_danGuardData.m_danGuardBuffCost)
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
            }
            else
            {
                string msg = GameUI.Get().GetDicText(10556);
                Deploy deploy = new Deploy();
                deploy.m_bIsFoibidOtherOperate = true;
                deploy.m_sCenterNotice = string.Format(msg, DanGuardCoverManager.Get().m_danGuardData.m_danGuardBuffCost);
                deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
                deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
                deploy.m_Function2 = SendDoubleBuffMsg;
                Popbox2Manager.Get().Show(deploy, true);
            }
        }
    }

    /// <summary>
    /// Matches the shape of the popup's m_Function2 callback; the buff request carries no fields.
    /// </summary>
    void SendDoubleBuffMsg(bool b = false)
    {
        SeReDanGuardBuffMsg msg = new SeReDanGuardBuffMsg();
        msg.Send();
    }

    public void UpdateDoubleBuffUI()
    {
        // The sprite shows "dianjikaiqi" without the buff and "yikaiqi" with it; the buff label is
        // cleared in both cases.
        if (!DanGuardCoverManager.Get().m_danGuardData.bBuff)
        {
            buffSprite.spriteName = "dianjikaiqi";
            m_buffLabel.text = string.Empty;
        }
        else
        {
            buffSprite.spriteName = "yikaiqi";

            m_buffLabel.text = string.Empty;

        }
    }

    void BeginSweep()
    {
        // In ACTIVITY_DANHOUSEREADY a sweep is sent only while the current stage is at or below
        // m_danGuardPassStage. For example, current 12 with pass 15 sends, while current 16 shows
        // notice 10557.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSEREADY)
        {
            if (DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo <= DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage)
            {
                    SendSweepMsg();
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(10557);
            }
        }
        else if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSE)
        {
            // In ACTIVITY_DANHOUSE a sweep needs at least one try and a pass stage above 0, and
            // then the helper list is requested with SendSweepMsg as its callback. Any other stage
            // state does nothing.
            if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes <= 0)
            {
                ScreenFlowWordMgr.Get().Add(10179);
            }
            else if (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage > 0)
            {
                if (IsStartFromStage1())
                {
                    HelpfulPartnerManager.Get().SendApplyHelpfulList(SendSweepMsg,BP_MAP_TYPE.MAP_TYPE_DANHOUSE);
                }
                else
                {
                    SendSweepMsg();
                }
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(12565);
            }
        }
    }

    void SendSweepMsg()
    {
        SeReDanGuardSweepMsg msg = new SeReDanGuardSweepMsg();
        msg.Send();
    }

    void SweepFinish()
    {
        // Applies the same stage-state, try and pass-stage gates as BeginSweep, then leaves
        // JudgeFinishSweepCondition to choose between a free finish and a paid one.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSEREADY)
        {
            if (DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo <= DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage)
            {
                JudgeFinishSweepCondition();
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(10557);
            }
        }
        else if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSE)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes <= 0)
            {
                ScreenFlowWordMgr.Get().Add(10179);
            }
            else if (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage > 0)
            {
                JudgeFinishSweepCondition();
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(12565);
            }
        }
    }

    void JudgeFinishSweepCondition()
    {
        // A player at or above m_VipPassLevel finishes the sweep with no cost prompt; below that
        // level, a confirmation with the yuanbao price is shown.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= DanGuardCoverManager.Get().m_danGuardData.m_VipPassLevel)
        {
            SeReDanGuardFinishSweepMsg msg = new SeReDanGuardFinishSweepMsg();
            msg.Send();
        }
        else
        {
            ShowFinishSweepNotice();
        }
    }

    void ShowFinishSweepNotice()
    {
        // The cost covers every stage from the current one through the pass stage inclusive: pass
        // 20, current 15 and 10 per stage give (20 - 15 + 1) * 10 = 60.
        int cost = (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage - DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo + 1) * DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStageCost;
        string msg = GameUI.Get().GetDicText(10549);
        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_sCenterNotice = string.Format(msg, cost);
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
        deploy.m_Function2 = SendFinishSweepMsg;
        Popbox2Manager.Get().Show(deploy, true);
    }

    void SendFinishSweepMsg(bool b = false)
    {
        // The cost is recomputed when the popup is confirmed, so it uses the stage numbers at that
        // moment. If there is too little yuanbao, the shortage notice is shown and nothing is
        // sent.
        int cost = (DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStage - DanGuardCoverManager.Get().m_danGuardData.m_iCurrentStageNo + 1) * DanGuardCoverManager.Get().m_danGuardData.m_danGuardPassStageCost;
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() >= cost)
        {
            SeReDanGuardFinishSweepMsg msg = new SeReDanGuardFinishSweepMsg();
            msg.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
    }

    void GetPrize()
    {		
        // Only FINISH_SWEEP sends the award request; NO_SWEEP and SWEEPING each show their own
        // notice instead.
        switch (DanGuardCoverManager.Get().m_danGuardData.m_sweepState)
        {
            case enumDanGuardSweepState.NO_SWEEP:
                ScreenFlowWordMgr.Get().Add(10547);
                break;
            case enumDanGuardSweepState.SWEEPING:
                ScreenFlowWordMgr.Get().Add(10548);
                break;
            case enumDanGuardSweepState.FINISH_SWEEP:
                SeReDanGuardSweepAwardMsg msg = new SeReDanGuardSweepAwardMsg();
                msg.Send();
                break;
        }
    }

    bool IsStartFromStage1()
    {
        // Returns true only in ACTIVITY_DANHOUSE; ACTIVITY_DANHOUSEREADY, ACTIVITY_DANHOUSENORMAL
        // and every other state return false.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSE)
        {            
            return true;
        }
        return false;
    }
}
