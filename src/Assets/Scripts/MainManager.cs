/*
 * Runs the main in-game HUD as a singleton created on first use. The first Show asks EUI to load
 * the "MainBroad" resource. Once m_Broad has been assigned, the rules here set each button's
 * visibility from the current map type, scene ID, player level and the state of many other
 * managers. Show(true) runs ButtonsShowRules, which calls the per-button rules in a fixed order;
 * most rules are also public, so other code can refresh a single button. Some rules store a value
 * in a field and hand a callback to LoadCommond; that callback reads the field later and returns
 * false while m_Broad is null. Update counts down remainTime for the online reward and completes
 * the delayed partner-head display that ShowPartnerHead starts.
 */
using System;
using UnityEngine;


public class MainManager : UIBase
{
    /// <summary>
    /// Shared instance returned by Get; it is created on the first call.
    /// </summary>
    static MainManager m_Manager;//ui管理器实例

    /// <summary>
    /// The loaded board that every rule drives. It stays null until something assigns it, and every
    /// method that touches it checks for null first, except LoadZhaoBingOver.
    /// </summary>
    public MainBroad m_Broad;//ui界面
    /// <summary>
    /// Delays the partner head and battle-order button. ShowPartnerHead restarts it, and Update
    /// shows both once TimePass(3.6f) reports true.
    /// </summary>
    private ETimer m_Timer = new ETimer();
    /// <summary>
    /// The "total_pay" table, fetched by SetChongZhiSongHaoLi on its first call and reused after
    /// that.
    /// </summary>
    private Table m_TotalPayTable;

    /// <summary>
    /// While true, SetSky hides the sky entry whatever the level or show time.
    /// </summary>
    public bool b_skyClick = false;

    public bool b_hellClick = false;

    public EM_ACTIVITYOPEN m_eActivity = EM_ACTIVITYOPEN.ACTIVITYOPEN_NONE;

    public byte m_OnLineAwardState = 1;//在线奖励状态（0可领 1倒计时）

    /// <summary>
    /// Real time of the last one-step decrement of remainTime. -1 means no countdown is running, so
    /// the next positive remainTime starts a fresh second.
    /// </summary>
    public float startTime = -1;//计时开始时间，

    /// <summary>
    /// Count passed to the board's mail notice. It is stored here so that _SetMailNotice can read
    /// it when LoadCommond invokes it.
    /// </summary>
    private int mailNoticeCount = 0;//新邮件是否来提示
    public bool isRecvMes = false;//是否获得玩家信息

    /// <summary>
    /// Online-reward countdown. UpdateMainSceneOnlineAwState lowers it by one after each full
    /// second of real time and stops at 0.
    /// </summary>
    public int remainTime = 0;

    public bool m_LastOnLineAward = false;
    public byte m_OnLineAwardRemainNum = 0;

    public MainManager()
    {
    }

    public static MainManager Get()
    {
        // Lazy creation with no locking; the first caller creates the instance.
        if (m_Manager == null)
        {
            m_Manager = new MainManager();
        }

        return m_Manager;
    }

    public override void Init()
    {
        // m_SrcName is the resource name that Show passes to EUI.Load.
        m_Name = "MainManager";
        m_SrcName = "MainBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        // m_is_SendLoad keeps the load request to a single call, however often Show runs before
        // the board arrives.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        // Until the board exists, Show only records m_isOpen.
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.IsOnce = true;
                MainBroad.SetTipsByContent(string.Empty, false);

                // The buttons are set before m_Broad.Reset() runs.
                ButtonsShowRules();

                m_Broad.Reset();
            }
        }
    }

    /// <summary>
    /// 按钮的 显示和隐藏规则
    /// </summary>
    public void ButtonsShowRules()
    {
        // SetSkyAndHellBtn runs after SetHell, SetSky and SetDan. It changes only scale, so on
        // combat-type maps it shrinks those entries without changing the active state they chose.
        // CheckJingJi runs last and can only hide the JingJi button.
        SetExitBut();
        SetZhuiZongBut();
        SetGuaJi();
        SetMapTiaoXian();
        SetMapName();
        SetBattleOrderBut();
        SetDazuoBut();
        SetHuoDong();
        SetShouChong();
        ShowPartnerHead();
        HideBottomButs();

        SetKuaiSuWanCheng();
        SetChongZhiSongHaoLi();
        SetQianDao();
        SetHell();
        SetSky();
        SetDan();
        SetSkyAndHellBtn();
        SetBatiBtn();
        SetShortcutUI();

        SetDingHaiShenZhenBut();
        SetLeiJiDengLuBut();
        SetManManXiXingLuBut();

        SetOnlineBut();
        SetLunButs();
        SetYouBut();

        SetAllTopBut();

        // Repositions NewWanFaSimpleManager's elements after the visibility changes above.
        NewWanFaSimpleManager.Get().ResetPoistion();

        CheckJingJi();

    }

    private void SetAllTopBut()
    {
        if (m_Broad != null)
        {
            // All top buttons are on only in MYHOME and SHARE maps.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                m_Broad.SetAllTopBut(true);
            }
            else
            {
                m_Broad.SetAllTopBut(false);
            }
        }
    }

    /// <summary>
    /// 退出按钮的 表现逻辑
    /// </summary>
    public void SetExitBut()
    {

        if (m_Broad != null)
        {
            // The exit button appears in the seven map types listed; every other map type hides
            // it.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
            {
                m_Broad.SetExitButton(true);
                // Only TEAMWORK maps can use the alternate exit position. There the first layout
                // applies while the LunHuiShiLian prepare state is NORMAL or READY, and any other
                // state uses the other layout.
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)//APEX轮回
                {
                    if (LunHuiShiLianManager.Get().m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_NORMAL || LunHuiShiLianManager.Get().m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_READY)
                    {
                        m_Broad.SetExitButtonPos(true);
                    }
                    else
                    {
                        m_Broad.SetExitButtonPos(false);
                    }
                }
                else
                {
                    m_Broad.SetExitButtonPos(false);
                }
            }
            else
            {
                m_Broad.SetExitButton(false);
            }
        }
    }

    private void SetDingHaiShenZhenBut()
    {
        if (m_Broad != null)
        {
            // Shown only when the scene is not 1001, the map is MYHOME or SHARE, and
            // DingHaiShenZhenManager reports at least one activity. Every other path falls through
            // to the hide below.
            if (GameMain.m_sGameMain.m_CurSceneID != 1001)
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
                {
                    if (DingHaiShenZhenManager.Get().m_ActivityCount > 0)
                    {
                        m_Broad.SetDingHaiShenZhenBut(true);
                        return;
                    }
                }
            }

            m_Broad.SetDingHaiShenZhenBut(false);


        }
    }

    private void SetLeiJiDengLuBut()
    {
        if (m_Broad != null)
        {
            // The level threshold is global text parsed by Convert.ToInt32, which throws on
            // non-numeric text.
            int nNeedLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("denglujianglikaiqi"));
            // A zero m_iLastDate keeps the button hidden at any level or map.
            if (LeiJiLoginManager.Get().m_iLastDate != 0 && GameMain.m_sGameMain.m_Me.GetLevel() >= nNeedLevel)
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
                {
                    m_Broad.SetLeiJiDengLuBut(true);
                    return;
                }
            }

            m_Broad.SetLeiJiDengLuBut(false);
        }
    }

    private void SetManManXiXingLuBut()
    {
        if (m_Broad != null)
        {
            int nNeedLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("westwalkopenlevel"));
            // Needs LoginDay of 7 or less, the "westwalkopenlevel" level, and a MYHOME or SHARE
            // map. For example, LoginDay 8 hides the button even on a SHARE map.
            if (RoadToWestBoardManager.Get().LoginDay <= 7 && GameMain.m_sGameMain.m_Me.GetLevel() >= nNeedLevel)
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
                {
                    m_Broad.SetManManXiXingLuBut(true);
                    return;
                }
            }

            m_Broad.SetManManXiXingLuBut(false);
        }
    }

    private void SetBattleOrderBut()
    {
    }

    /// <summary>
    /// 打坐按钮表现逻辑
    /// </summary>
    public void SetDazuoBut()
    {
        if (m_Broad != null)
        {
            int nNeedLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("dazuoanniukaiqi"));
            // Every condition must hold: the level threshold, a SHARE map, a scene other than
            // 1001, and m_bFenShenInited false on the player.
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= nNeedLevel && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE &&
                GameMain.m_sGameMain.m_CurSceneID != 1001 && !GameMain.m_sGameMain.m_Me.m_bFenShenInited)
            {
                m_Broad.SetDazuoBut(true);
            }
            else
            {
                m_Broad.SetDazuoBut(false);
            }
        }
    }

    /// <summary>
    /// 活动按钮表现逻辑
    /// </summary>
    public void SetHuoDong()
    {
        if (m_Broad != null)
        {
            int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("yunyinghuodonganniu"));
            // Also needs at least one entry in ActivityYYNewManager's activity dictionary; an
            // empty dictionary hides the button at any level.
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= level && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                && ActivityYYNewManager.Get().m_yynewData.m_activityDic.Count > 0)
            {
                m_Broad.SetHuodongBut(true);
            }
            else
            {
                m_Broad.SetHuodongBut(false);
            }
        }
    }

    /// <summary>
    /// 首充按钮表现逻辑
    /// </summary>
    public void SetShouChong()
    {
        if (m_Broad != null)
        {
            // With the VIP switch off, the button is hidden and its animation closed before any
            // map check runs.
            if (!UISwitch.m_vipSwitch)
            {
                m_Broad.SetShouchongBut(false);
                m_Broad.CloseShouchongAnimation();
                return;
            }

            // The button shows only when ModuleCell.IsNeed(19) is false and the map is SHARE or
            // MYHOME.
            if (!ModuleCell.IsNeed(19))
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
                {
                    m_Broad.SetShouchongBut(true);
                    return;
                }
            }
            m_Broad.SetShouchongBut(false);
        }
    }

    /// <summary>
    /// 排行榜按钮的 表现逻辑
    /// </summary>
    public void SetPaiHangBang()
    {
        if (m_Broad != null)
        {
            // Shown on SHARE and MYHOME maps and hidden everywhere else.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
            {
                m_Broad.SetPaihangbangBut(true);
            }
            else
            {
                m_Broad.SetPaihangbangBut(false);
            }
        }
    }

    /// <summary>
    /// 快速完成按钮的表现逻辑
    /// </summary>
    public void SetKuaiSuWanCheng()
    {
        if (m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT)
            {
                // Applies only on PLOT maps whose valid-map entry has m_Score equal to 1; any
                // other score or map type hides the button.
                if (MapManager.Get().GetValidMap(GameMain.m_sGameMain.m_CurSceneID).m_Score == 1)
                {
                    // When the player's data reports IsArrange, the button is not shown now.
                    // LoadCommond calls LoadZhaoBingOver instead, and the early return stops the
                    // hide below from running.
                    if (GameMain.m_sGameMain.m_Me.m_Data.IsArrange())
                    {
                        new LoadCommond(LoadZhaoBingOver);
                    }
                    else
                    {
                        m_Broad.SetKuaiSuWanCheng(true);
                    }

                    return;
                }
            }
            m_Broad.SetKuaiSuWanCheng(false);
        }
    }

    /// <summary>
    /// 加载强制招仆兵完成
    /// </summary>
    /// <returns></returns>
    bool LoadZhaoBingOver()
    {
        // Returns false and leaves the button alone while MainBroad.m_bIsBegin is set; it shows
        // the button and returns true otherwise.
        if (MainBroad.m_bIsBegin)
        {
            return false;
        }

        m_Broad.SetKuaiSuWanCheng(true);
        return true;
    }

    /// <summary>
    /// 充值送好礼按钮的表现逻辑
    /// </summary>
    public void SetChongZhiSongHaoLi()
    {
        if (m_Broad != null)
        {
            // With the haoli switch off, the button is hidden and its animation closed before the
            // table is read.
            if (!UISwitch.m_haoliSwitch)
            {
                m_Broad.SetChongZhiSongHaoLi(false);
                m_Broad.CloseHaoLiAnimation();
                return;
            }

            if (m_TotalPayTable == null)
            {
                // The table is fetched only on this branch and reused on later calls.
                m_TotalPayTable = TableManager.Get().GetTableFrom("total_pay");
            }

            // The threshold is the "pay" value in row "4" of the total_pay table.
            Int32 needPay = System.Convert.ToInt32(m_TotalPayTable.GetIniData("4", "pay"));
            // Integer division by 10 truncates, so 125 gives 12, and 12 is the amount compared
            // with needPay.
            Int32 hasPay = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / 10;
            bool isDot = hasPay < needPay;

            if (!ModuleCell.IsNeed(19))
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
                {
                    // HaoLiSongBuTingBoard.IsHeShi decides from 5, the paid amount and the
                    // threshold; a false result hides the button.
                    if (HaoLiSongBuTingBoard.IsHeShi(5, hasPay, needPay))
                    {
                        m_Broad.SetChongZhiSongHaoLi(true);
                        return;
                    }
                }
            }
            m_Broad.SetChongZhiSongHaoLi(false);
        }
    }

    /// <summary>
    /// “追踪”按钮 的表现逻辑
    /// </summary>
    public void SetZhuiZongBut()
    {
        // Needs both the board and its task object; if either is missing, nothing changes.
        if (m_Broad != null && m_Broad.m_goTask != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
            {
                // In the listed combat-type maps, the tracking animation stops and the task panel
                // is hidden.
                ZhuizongManager.Get().AnimShow(false);
                m_Broad.m_goTask.SetActiveRecursively(false);       
            }
            else
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
                {
                    SkyTaskManager.Get().CheckSkyTaskState();
                }

                // PLOT maps show the task panel and its goal but skip the tracking animation.
                if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_PLOT)
                {
                    ZhuizongManager.Get().AnimShow(true);
                }
                m_Broad.m_goTask.SetActiveRecursively(true);
                ZhuizongManager.Get().ShowTaskGoal();
            }
            
        }
    }

    /// <summary>
    /// “挂机”按钮 的表现逻辑
    /// </summary>
    private void SetGuaJi()
    {
        if (m_Broad != null)
        {
            //战场地图、外置摆摊地图、住宅地图  不显示
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE &&
                GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME &&
                GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
            {
                // MAP_TYPE_NONE is not excluded, so the button also shows when no map type is set.
                m_Broad.SetGuaJiBut(true);
            }
            else
            {
                m_Broad.SetGuaJiBut(false);
            }
        }
    }

    private void SetMapName()
    {
        if (m_Broad != null)
        {
            // The board works out the name; this method only checks that the board exists.
            m_Broad.SetMapName();
        }
    }

    public void SetHell()
    {
        if (m_Broad != null)
        {
            // Shown when the level meets "DiFuLv" and HellHuoDongManager reports that it is open
            // time; otherwise hidden.
            int nNeedLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("DiFuLv"));
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= nNeedLevel)
            {
                if (HellHuoDongManager.Get().IsOpenTime())
                {
                    m_Broad.SetHell(true);
                    return;
                }
            }
            m_Broad.SetHell(false);
        }
    }


    public void SetSky()
    {
        if (m_Broad != null && m_Broad.m_goSky != null)
        {
            // A click flag or a level below the sign-up level hides the entry before the show time
            // is checked.
            if (b_skyClick || GameMain.m_sGameMain.m_Me.GetLevel() < SkyActivityCoverManager.Get().m_Data.m_signupLevel)
            {
                m_Broad.m_goSky.SetActiveRecursively(false);
            }
            else if (SkyActivityCoverManager.Get().ShowTime())
            {
                m_Broad.m_goSky.SetActiveRecursively(true);
            }
            else
            {
                m_Broad.m_goSky.SetActiveRecursively(false);
            }
        }
    }

    public void SetDan()
    {
        if (m_Broad != null && m_Broad.m_goShou != null)
        {
            // Below activeLevel the entry is hidden, whatever the guard times or stage state.
            if (GameMain.m_sGameMain.m_Me.GetLevel() >= DanGuardCoverManager.Get().m_danGuardData.activeLevel)
            {
                // Shown with times left, or with zero times while the stage state is not
                // DANHOUSENORMAL. For example, 0 times in the normal state hides it, and 2 times
                // shows it in any state.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes > 0 ||
                    (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == 0 && GameMain.m_sGameMain.m_Me.m_Data.m_danStageState != enumDanStageState.ACTIVITY_DANHOUSENORMAL))
                {
                    m_Broad.m_goShou.SetActiveRecursively(true);
                }
                else
                {
                    m_Broad.m_goShou.SetActiveRecursively(false);
                }
            }
            else
            {
                m_Broad.m_goShou.SetActiveRecursively(false);
            }
        }
    }

    private void CheckJingJi()
    {
        // Only hides the button when athletics is disabled. When enabled, it leaves whatever
        // SetJingJiBut last set.
        if (!AthleticsHonourManager.AthleticsEnable())
        {
            SetJingJiBut(false, 0);
        }
    }

    public void SetJingJiBut(bool IsShow, long guid)
    {
        if (m_Broad != null)
        {
            m_Broad.SetJingJi(IsShow, guid);
        }
    }

    public void ShowPartnerHead()
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)//轮回神殿不显示出战boss头像
            {
                // On a first dispatch the timer is restarted, so Update shows the head later;
                // otherwise it shows at once.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch == 1)
                {
                    m_Timer.Stop();
                    m_Timer.Start();
                }
                else
                {
                    m_Broad.m_Partner.Show(true, GameMain.m_sGameMain.m_CurMapType);
                    // TEAMWORK maps show the partner head without the battle-order button.
                    if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
                    {
                        m_Broad.SetBattleOrderbut(true);
                    }
                    else
                    {
                        m_Broad.SetBattleOrderbut(false);
                    }
                }
            }
            else
            {
                // Outside the listed maps, both the head and the battle-order button are hidden.
                m_Broad.m_Partner.Show(false, GameMain.m_sGameMain.m_CurMapType);
                m_Broad.SetBattleOrderbut(false);
            }
        }
    }

    public void HideBottomButs()
    {
        if (m_Broad != null)
        {
            m_Broad.ImmediateHideButs();
        }
    }

    public void SetPartnerDied(long PartnerGuid)
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.SetDied(PartnerGuid);
        }
    }

    public void SetPartnerRelive(long PartnerGuid)
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.SetRelive(PartnerGuid);
        }
    }

    public void ResetPartner()
    {
        if (m_Broad != null && m_Broad.m_Partner != null)
        {
            m_Broad.m_Partner.Reset();
        }
    }

    public void SetOnlineBut()
    {
        if (m_Broad != null)
        {
            // The button is hidden only while the level is below the "zaixianjianglikaiqi"
            // threshold.
            if (GameMain.m_sGameMain.m_Me.GetLevel() < System.Convert.ToInt32(GameUI.Get().GetGlobalText("zaixianjianglikaiqi")))
            {
                m_Broad.SetOnlineBut(false);
            }
            else
            {
                m_Broad.SetOnlineBut(true);
            }
        }
    }

    private void SetMapTiaoXian()
    {
        if (m_Broad != null)
        {
            // True only for SHARE maps, since SHARE already differs from NONE.
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_NONE && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                m_Broad.SetMapTiaoXian(true);
            }
            else
            {
                m_Broad.SetMapTiaoXian(false);
            }
        }
    }

    /// <summary>
    /// 邀请按钮的 表现逻辑
    /// </summary>
    public void SetLunButs()
    {
        if (m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE
                || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
            {
                // The number of invites sets the number of Lun buttons. Two shows both and one
                // shows only the first; zero, or any count above two, hides both.
                if (LunHuiShiLianInviteManager.Get().m_Data.m_InviteList.Count == 2)
                {
                    m_Broad.m_goLun1.SetActiveRecursively(true);
                    m_Broad.m_goLun2.SetActiveRecursively(true);
                }
                else if (LunHuiShiLianInviteManager.Get().m_Data.m_InviteList.Count == 1)
                {
                    m_Broad.m_goLun1.SetActiveRecursively(true);
                    m_Broad.m_goLun2.SetActiveRecursively(false);
                }
                else
                {
                    m_Broad.m_goLun1.SetActiveRecursively(false);
                    m_Broad.m_goLun2.SetActiveRecursively(false);
                }
            }
            else
            {
                m_Broad.m_goLun1.SetActiveRecursively(false);
                m_Broad.m_goLun2.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// 交友按钮表现逻辑
    /// </summary>
    public void SetYouBut()
    {
        if (m_Broad != null)
        {
            // Any pending friend request shows the button.
            if (FriendManager.Get().frdData.requestList.Count > 0)
            {
                m_Broad.m_goYou.SetActiveRecursively(true);
            }
            else
            {
                m_Broad.m_goYou.SetActiveRecursively(false);
            }
        }
    }

    public void SetEmailNotice(int count)
    {
        // The count is read from the field when the callback runs, so a later call before then
        // replaces it.
        mailNoticeCount = count;
        new LoadCommond(_SetMailNotice);
    }

    bool _SetMailNotice()
    {
        // With no board, the method returns false and changes nothing; it returns true once the
        // notice is set.
        if (m_Broad == null)
        {
            return false;
        }

        m_Broad.SetEmailNotice(mailNoticeCount);
        return true;
    }

    public void SetOnlineTime(int TimeSpan)
    {
        if (m_Broad != null)
        {
            m_Broad.SetOnlineTime(TimeSpan);
        }
    }


    public override void Update()
    {
        // The countdown advances before the partner-timer check, on every Update.
        UpdateMainSceneOnlineAwState();

       // The timer only fires after ShowPartnerHead has restarted it, and Stop here keeps the
       // display from repeating.
       if (m_Timer.TimePass(3.6f))
       {
           m_Timer.Stop();
           if (m_Broad != null && m_Broad.m_Partner != null)
           {
               m_Broad.m_Partner.Show(true, GameMain.m_sGameMain.m_CurMapType);
               if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
               {
                   m_Broad.SetBattleOrderbut(true);
               }
               else
               {
                   m_Broad.SetBattleOrderbut(false);
               }
           }
       }
    }

    //----------------------主城在线奖励Time   在主城Update方法中调用------------------
    public void UpdateMainSceneOnlineAwState()
    {
        // The display is set before the decrement, so it shows the value from the start of this
        // call.
        SetOnlineTime(remainTime);
        if (remainTime > 0)
        {
            if (startTime == -1)
            {
                // Realtime is not affected by Time.timeScale, so the countdown runs even when game
                // time is paused.
                startTime = Time.realtimeSinceStartup;
            }

            // Resetting startTime to now drops any time past one second. For example, with
            // remainTime 3 and startTime 10.0, a call at 11.02 leaves 2 and sets startTime to
            // 11.02.
            if (Time.realtimeSinceStartup - startTime >= 1f)
            {
                remainTime--;
                startTime = Time.realtimeSinceStartup;
            }
        }
        else
        {
            // Clearing to -1 makes the next countdown start timing from its first call.
            startTime = -1f;
        }
    }

    /// <summary>
    /// 设置活动按钮的表现
    /// </summary>
    /// <param name="show"></param>
    public void SetActivityBtn(bool show)
    {
        if (m_Broad != null)
        {
            m_Broad.SetActivityBtn(show);
        }
    }

    public void SetChongzhiSprite()
    {
        if (m_Broad != null)
        {
            m_Broad.SetChongzhiSprite();
        }
    }

    public void SetQianDao()
    {
        // With no login data, the sign-in button keeps its previous state.
        if (GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData == null)
        {
            return;
        }
        // Shown only on SHARE maps other than scene 1001, and only when signing is possible or a
        // login reward is pending.
        if (GameMain.m_sGameMain.m_CurSceneID != 1001 && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign || GameMain.m_sGameMain.m_Me.m_Data.loginReward)
            {
                SetQianDao(true);
                return;
            }
        }

        SetQianDao(false);
    }

    /// <summary>
    /// Visibility stored for _SetQianDao, which reads it when LoadCommond runs it.
    /// </summary>
    bool qianDaoVisible = false;
    public void SetQianDao(bool isShow)
    {
        qianDaoVisible = isShow;
        new LoadCommond(_SetQianDao);
    }

    bool _SetQianDao()
    {
        // Returns false without changes while the board is null.
        if (m_Broad == null)
        {
            return false;
        }

        m_Broad.SetQianDao(qianDaoVisible);
        return true;
    }

    /// <summary>
    /// vip相关地图触发的 打开按钮
    /// </summary>
    /// <param name="condition"></param>
    public void OpenModuleBut(int condition)
    {
        if (m_Broad != null)
        {
            m_Broad.OpenModuleBut(condition);
        }
    }

    public void FirstOpen(EM_MODULES mou)
    {
        if (m_Broad != null)
        {
            m_Broad.FirstOpen(mou);
        }
    }

    /// <summary>
    /// 打开 扩展菜单按钮
    /// </summary>
    public void OpenBut(bool isFirst)
    {
        if (m_Broad != null)
        {
            m_Broad.OpenBut(isFirst);
        }

        // Activity and Dazuo are refreshed after the menu opens, even when the board is null,
        // because each checks the board itself.
        SetHuoDong();
        SetDazuoBut();
    }

    private void SetSkyAndHellBtn()
    {
        
        if (m_Broad != null)
        {
            // m_goTask is the only object checked here; the Hell, Sky and Shou objects are used
            // directly.
            if (m_Broad.m_goTask != null)
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
                    GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
                {
                    // Zero scale hides these entries but leaves their active state as SetHell,
                    // SetSky and SetDan set it. The scale of one below brings back whatever those
                    // rules chose.
                    m_Broad.m_goHell.transform.localScale = Vector3.zero;
                    m_Broad.m_goSky.transform.localScale = Vector3.zero;
                    m_Broad.m_goShou.transform.localScale = Vector3.zero;
                
                }
                else
                {
                    m_Broad.m_goHell.transform.localScale = Vector3.one;
                    m_Broad.m_goSky.transform.localScale = Vector3.one;
                    m_Broad.m_goShou.transform.localScale = Vector3.one;
                }
            }
        }

    }

    public void SetBatiBtn()
    {
        if (m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
            {
                bool flag = true;
                // The buff ID comes from the "batijinengID" row, "Value" column, of globalconf.
                int batiBufId = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("batijinengID", "Value"));
                // The scan stops at the first buff that matches, and a match hides the Bati
                // button. With no match the button shows, but only on SKY maps.
                for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_BuffDataList.Count; ++i)
                {
                    if (GameMain.m_sGameMain.m_Me.m_BuffDataList[i].m_iBuffID == batiBufId)
                    {
                        flag = false;
                        break;
                    }
                }
                m_Broad.SetBati(flag);
            }
            else
            {
                m_Broad.SetBati(false);
            }
        }
    }

    public void BubbleTitle(EM_MODULES type, int TextID)
    {
        if (m_Broad != null)
        {
            // The enum is passed as its int value, and the text ID is resolved through the
            // dictionary text before it reaches the board.
            m_Broad.BubbleTitle((int)type, GameUI.Get().GetDicText(TextID));
        }
    }

    public void TanHaoActivityOpen(EM_MODULES type, EM_ACTIVITYOPEN openActivity)
    {
        // The activity is recorded even when the board is not loaded yet.
        m_eActivity = openActivity;
        if (m_Broad != null)
        {
            m_Broad.TanHaoActivityOpen((int)type);
        }
    }

    public void TanHaoActivityClose(EM_MODULES type)
    {
        if (m_Broad != null)
        {
            m_Broad.TanHaoActivityClose((int)type);
        }
    }

    public void SetShortcutUI()
    {
        // This works on the shortcut board, not m_Broad, so it runs even before the main board
        // exists.
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            // On SHARE maps other than scene 1001, and on MYHOME, the shortcut panel is disabled
            // and scaled to zero. Every other map enables it at scale one.
            if ((GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE && GameMain.m_sGameMain.m_CurSceneID != 1001) ||
                (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME))
            {
                ShortcutManager.Get().m_shortcutBroad.GetComponent<UIPanel>().enabled = false;
                ShortcutManager.Get().m_shortcutBroad.transform.localScale = Vector3.zero;
            }
            else
            {
                ShortcutManager.Get().m_shortcutBroad.GetComponent<UIPanel>().enabled = true;
                ShortcutManager.Get().m_shortcutBroad.transform.localScale = Vector3.one;
            }
        }
        
    }
}
