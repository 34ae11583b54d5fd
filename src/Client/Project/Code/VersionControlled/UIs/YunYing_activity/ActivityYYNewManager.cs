/*
 * Manages the newer operations activity board. It turns configured stage award strings into
 * StageAwardDataNew arrays and works out each activity's state from the states of its stages. Show
 * registers through PrioritySet, requests the board resource once and, when shown, asks the server
 * for states and resets the board to page 1. UpdateActivityState recomputes every activity and
 * redraws the board if it is open. GetPrise either sends an award request for the selected
 * activity or explains why no award can be taken, through flow text and a popup whose second
 * button opens the map, VIP or shop screen.
 */
using System;
using UnityEngine;

public class ActivityYYNewManager : UIBase
{
    static ActivityYYNewManager m_Manager;
    public ActivityYYNewBoard m_yynewBoard;
    public ActivityYYDataNew m_yynewData;

    public static ActivityYYNewManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ActivityYYNewManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ActivityYYNewManager";
        m_SrcName = "ActivityYYNewBoard";

        m_yynewData = new ActivityYYDataNew();

        // Registers this UI with the priority system at activity priority and weight one. Show
        // then reports visibility through PrioritySet.
        new PriorityUI(this, PriorityType.PRIOR_ACTIVITY, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_yynewBoard != null)
        {          
            m_yynewBoard.gameObject.SetActiveRecursively(isShow);
            if(isShow)
            {
                SendYunYingQueryStateMsg sendmsg = new SendYunYingQueryStateMsg();
                sendmsg.Send();
                m_yynewBoard.m_iCurPage = 1;
                m_yynewBoard.UpdateView(true);
            }
        }
    }

    public void UpdateActivityUI(bool first = true)
    {
        // Redraws only while the manager is open and the board is loaded; otherwise the call does
        // nothing.
        if (m_isOpen && m_yynewBoard != null)
        {
          m_yynewBoard.UpdateView(first);
        }
    }
           

    public StageAwardDataNew[] TransferStageAward(int activityid,string[] stageaward)
    {
        // Counts the leading usable entries and stops at the first null, "0" or empty string, so
        // any entries after it are ignored.
        int i = 0;
        for (i = 0; i < stageaward.Length; ++i)
        {
            if (stageaward[i] == null || stageaward[i] == "0" ||
                stageaward[i] == string.Empty)
            {
                break;
            }
        }
        // The array keeps the full input length, and slots from index i onward stay null.
        // UpdateActivityState treats the first null as the end of the stages.
        StageAwardDataNew[] allstagearr = new StageAwardDataNew[stageaward.Length];
        for (int j = 0; j < i; ++j)
        {
            StageAwardDataNew tempstage = new StageAwardDataNew();
            tempstage.m_activityId = activityid;
            tempstage.m_stageId = (byte)j;
            // Splitting on both '-' and ';' gives tokens that alternate between the two numbers of
            // each pair. For example, "1001-2;1002-5" gives [1001,2,1002,5] and so two awards. A
            // trailing ';' produces an empty token, which ends the loop.
            char[] delimiterChars = { '-', ';' };
            string[] strs = stageaward[j].Split(delimiterChars);
            for (int k = 0; k < strs.Length; k += 2)
            {
                if (strs[k] == string.Empty)
                {
                    break;
                }
                tempstage.m_awardList.Add(new singleawarddatanew(Convert.ToInt32(strs[k]), Convert.ToInt32(strs[k + 1])));
            }
            allstagearr[j] = tempstage;
        }
        return allstagearr;
    }
                

    public void UpdateActivityState()
    {
        // For each activity: a FINISHED stage sets FINISHED and stops the scan. An OVER stage seen
        // before that overrides the result to OVER. Otherwise the state becomes GOTAWARD only if
        // at least one stage exists and none is UNFINISHED, and NORMAL in every other case. For
        // example, [GOTAWARD, UNFINISHED] gives NORMAL, [GOTAWARD, GOTAWARD, null] gives GOTAWARD,
        // and a null first stage gives NORMAL.
        foreach (int id in m_yynewData.m_activityDic.Keys)
        {
           bool hasall=true;
           bool hasfinish = false;
           bool hasover = false;
           for (int i = 0; i < m_yynewData.m_activityDic[id].m_stageAward.Length; ++i )
           {
               if (m_yynewData.m_activityDic[id].m_stageAward[i] == null)
               {
                   if (i == 0)
                   {
                       hasall = false;
                   }
                   break;
               }
               if (hasfinish)
               {
                   break;
               }
               switch (m_yynewData.m_activityDic[id].m_stageAward[i].m_awardState)
               {
                   case MarketActivityStageStateNew.FINISHED:
                       m_yynewData.m_activityDic[id].m_State = MarketActivityStateNew.FINISHED;
                       hasfinish = true;
                       break;
                   case MarketActivityStageStateNew.UNFINISHED:
                       hasall = false;
                       break;
                   case MarketActivityStageStateNew.GOTAWARD:
                       hasall = hasall && true;
                       break;
                   case MarketActivityStageStateNew.OVER:
                       hasover = true;
                       break;
               }
           }
           if (hasover)
           {
               m_yynewData.m_activityDic[id].m_State = MarketActivityStateNew.OVER;
           }
           else if(!hasfinish)
           {
               if (hasall)
               {
                   m_yynewData.m_activityDic[id].m_State = MarketActivityStateNew.GOTAWARD;
               }
               else
               {
                   m_yynewData.m_activityDic[id].m_State = MarketActivityStateNew.NORMAL;
               }
           }
        }
        // Passes false so the board refreshes its view with first set to false, rather than the
        // view Show requests with true.
        UpdateActivityUI(false);
    }

    public void GetPrise()
    {
        if (m_yynewBoard != null)
        {
            if (m_yynewBoard.m_curActivityYY != null)
            {
                // Only a FINISHED activity sends an award request, using the board's current
                // activity id and stage id.
                if (m_yynewBoard.m_curActivityYY.m_State == MarketActivityStateNew.FINISHED)
                {
                    SendYunYingAwardMsg sendmsg = new SendYunYingAwardMsg();
                    sendmsg.iActivityId = m_yynewBoard.m_curActivityYY.m_iActivityId;
                    sendmsg.iStageId = m_yynewBoard.m_curActivityYY.m_curStageId;
                    sendmsg.Send();
                }
                else if(m_yynewBoard.m_curActivityYY.m_State == MarketActivityStateNew.OVER)
                {
                    ScreenFlowWordMgr.Get().Add(10156);
                }
                else
                {
                    // For level-up, recharge and consume activities, flow text is shown and a
                    // two-button popup that blocks other input is opened; its second button goes
                    // to the matching screen. The two collect types show flow text only.
                    Deploy op = new Deploy();
                    switch(m_yynewBoard.m_curActivityYY.m_activityType)
                    {
                        case ActivityTypeNew.LEVELUP:
                            ScreenFlowWordMgr.Get().Add(12568);
                            op.m_bIsFoibidOtherOperate = true;
                            op.m_sCenterNotice = GameUI.Get().GetDicText(12569);
                            op.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                            op.m_sButText1 = GameUI.Get().GetDicText(25016);
                            op.m_sButText2 = GameUI.Get().GetDicText(25017);
                            op.m_Function2 = OpenMapBoard;
                            Popbox2Manager.Get().Show(op, true);
                            break;
                        case ActivityTypeNew.CONTINOUS_RECHARGE:
                            ScreenFlowWordMgr.Get().Add(12568);
                            op.m_bIsFoibidOtherOperate = true;
                            op.m_sCenterNotice = GameUI.Get().GetDicText(12570);
                            op.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                            op.m_sButText1 = GameUI.Get().GetDicText(25016);
                            op.m_sButText2 = GameUI.Get().GetDicText(25017);
                            op.m_Function2 = OpenVip;
                            Popbox2Manager.Get().Show(op, true);
                            break;
                        case ActivityTypeNew.CONTINOUS_CONSUME:
                            ScreenFlowWordMgr.Get().Add(12568);
                            op.m_bIsFoibidOtherOperate = true;
                            op.m_sCenterNotice = GameUI.Get().GetDicText(12571);
                            op.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                            op.m_sButText1 = GameUI.Get().GetDicText(25016);
                            op.m_sButText2 = GameUI.Get().GetDicText(25017);
                            op.m_Function2 = OpenShop;
                            Popbox2Manager.Get().Show(op, true);
                            break;
                        case ActivityTypeNew.PARTNER_COLLECT:
                            ScreenFlowWordMgr.Get().Add(12567);
                            break;
                        case ActivityTypeNew.A_PARTNER_COLLECT:
                            ScreenFlowWordMgr.Get().Add(12567);
                            break;
                    }
                }
            }
        }
    }

    void OpenMapBoard(bool b)
    {
        MapManager.Get().m_MapType = WorldMapType.WORLD_MAP;
        MapManager.Get().Show(true);
    }
    void OpenVip(bool b)
    {
        VipAndLeiChongBoardManager.Get().Show(true);
    }
    void OpenShop(bool b)
    {
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
    }
}
