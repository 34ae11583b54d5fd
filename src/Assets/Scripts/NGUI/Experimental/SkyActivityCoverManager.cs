/*
 * Drives the sky activity cover board. A lazily created singleton reads the sign-up level and the
 * item and YuanBao costs from the globalconf table once. It keeps a countdown in m_Data, which
 * Update lowers once per refreshinterval, and it gates sign-up requests on level, time type,
 * remaining time and current map. Show requests the board asset on first use; once m_coverBoard is
 * assigned, it toggles the board and picks its mode from m_tag. MainManager.SetSky is called when
 * the countdown reaches its thresholds.
 */
using System;

public class SkyActivityCoverManager : UIBase
{
    /// <summary>
    /// Shared singleton; Get builds it and runs Init only on the first call.
    /// </summary>
    private static SkyActivityCoverManager m_Manager = null;
    public SkyActivityCoverBoard m_coverBoard;
    public SkyActivityData m_Data;
    public SkyActivityTag m_tag;
    /// <summary>
    /// Started in Init; Update asks it whether refreshinterval has passed before each one-step
    /// decrement of m_remainTime.
    /// </summary>
    private ETimer m_eTimer = new ETimer();
    private float refreshinterval = 1.0f;

    public static SkyActivityCoverManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkyActivityCoverManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        m_Name = "SkyActivityCoverManager";
        m_SrcName = "SkyActivityCoverBoard";
        m_Data = new SkyActivityData();
        // All three values come from globalconf through Convert.ToInt32, so a non-numeric entry
        // throws here, during the first Get.
        m_Data.m_signupLevel = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianGongLvLimit", "Value"));
        m_Data.m_costItem = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianChuanLingPrice", "Description"));
        m_Data.m_costItemYB = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TianChuanLingPrice", "Value"));
        m_eTimer.Start();
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    /// <param name="isShow"></param>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        //发送加载消息
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_coverBoard != null)
        {
            m_coverBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // m_tag decides the board mode each time it is shown: Show gives
                // ShowSkyCoverBoard(true), and any other tag gives false.
                if (m_tag == SkyActivityTag.Show)
                {
                    m_coverBoard.ShowSkyCoverBoard(true);
                }
                else
                {
                    m_coverBoard.ShowSkyCoverBoard(false);
                }
            }
        }
    }
    public override void Update()
    {
        // The countdown runs only while m_remainTime is positive, so the 1800 check fires once per
        // countdown, on the step from 1801 to 1800, and only when m_timetype is 0.
        if (m_Data.m_remainTime > 0)
        {
            if (m_eTimer.TimePass(refreshinterval))
            {
                m_Data.m_remainTime--;
                if (m_Data.m_remainTime == 1800 && m_Data.m_timetype == 0)
                {
                    MainManager.Get().SetSky();
                }
            }
        }
        else
        {
            // Once the time is used up, a pending b_skyClick on a type-1 timer is consumed here
            // and triggers SetSky once; the flag is cleared first so later frames skip it.
            if (m_Data.m_timetype == 1 && MainManager.Get().b_skyClick)
            {
                MainManager.Get().b_skyClick = false;
                MainManager.Get().SetSky();
            }
            // Clamps any negative remaining time to 0, the value that SignUp and ShowTime compare
            // against.
            m_Data.m_remainTime = 0;
        }
    }

    public void UpdateRemainTime()
    {
        if (m_coverBoard != null)
        {
            m_coverBoard.UpdateRemainTimeUI();
        }
    }

    /// <summary>
    /// Checks run in order and stop at the first failure with its flow-word message: level below
    /// m_signupLevel, then type 0 still counting down, then type 1 expired or type 2, then already
    /// on the sky map. Only when all pass is the enter message sent.
    /// </summary>
    public void SignUp()
    {
        if (GameMain.m_sGameMain.m_Me.GetLevel() < m_Data.m_signupLevel)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12536), m_Data.m_signupLevel), 0);
            return;
        }        

        if (m_Data.m_timetype == 0 && m_Data.m_remainTime > 0)
        {
            ScreenFlowWordMgr.Get().Add(12535);
            return;
        }
        if ((m_Data.m_timetype == 1 && m_Data.m_remainTime == 0) || m_Data.m_timetype == 2)
        {
            ScreenFlowWordMgr.Get().Add(10156);
            return;
        }
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            ScreenFlowWordMgr.Get().Add(12537);
            return;
        }
        SendSignUpMsg();
    }

    /// <summary>
    /// Sends the same enter message as SignUp, but only when the player's YuanBao reaches
    /// m_costItemYB; otherwise it shows the shortfall notice.
    /// </summary>
    void CostYuanBao(bool b = false)
    {
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_Data.m_costItemYB)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else
        {
            SendSignUpMsg();
        }
    }

    void SendSignUpMsg()
    {
        SendSkyEnterMsg msg = new SendSkyEnterMsg();
        msg.Send();
    }

    #region 公共

    public void ShowSkyCoverBoard(bool isshow)
    {
        if (m_coverBoard != null)
        {
            m_coverBoard.ShowSkyCoverBoard(isshow);
        }
    }

    /// <summary>
    /// True for type 0 once 1800 or less remains (0 included) and for type 1 while any time
    /// remains; for example, type 0 gives false at 1801 and true at 1800.
    /// </summary>
    public bool ShowTime()
    {
        if ((m_Data.m_remainTime <= 1800 && m_Data.m_timetype == 0) || (m_Data.m_remainTime > 0 && m_Data.m_timetype == 1))
        {
            return true;
        }
        return false;
    }
    #endregion
}
