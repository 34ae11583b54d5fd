/*
 * Owns the dan guard data that the prepare, prize, state and success managers read from it. At
 * Init, which Get calls on first use, it fills the data's level limits, skip table and costs from
 * config tables. Update runs a sweep countdown: while the state is SWEEPING it subtracts frame
 * time from remaintime and refreshes the board's sweep time at most every half second through
 * m_etimer. It switches to FINISH_SWEEP once the time goes negative. UpdateCover2 starts that
 * timer and redraws the board.
 */
using System;
using UnityEngine;

public class DanGuardCoverManager : UIBase
{
    static private DanGuardCoverManager m_Manager;
    public DanGuardData m_danGuardData;
    public DanGuardCoverBoard m_coverBoard;

    public bool m_DontShowTip = false;
	
	/// <summary>
	/// Keyed by stage number; UpdatePassLevel reads its skipable column.
	/// </summary>
	Table m_SkipTable;

    ETimer m_etimer;
    /// <summary>
    /// Seconds between sweep-time label refreshes during a sweep.
    /// </summary>
    float m_fInterval = 0.5f;


    public DanGuardCoverManager() { }

    static public DanGuardCoverManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardCoverManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardCoverManager";
        m_SrcName = "DanGuardCoverBoard";
        m_danGuardData = new DanGuardData();
        m_danGuardData.activeLevel = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("DanLuShouWeiLvLimit","Value"));
		m_danGuardData.m_VipPassLevel = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("freeXiangluSkipVIPLv","Value"));
		
		m_SkipTable = TableManager.Get().GetTableFrom("skip");
		
		m_danGuardData.m_danGuardPassStageCost = System.Convert.ToInt32(GameUI.Get().GetGlobalText("danluskippercost"));
		m_danGuardData.m_danGuardBuffCost = System.Convert.ToInt32(GameUI.Get().GetGlobalText("doublerewardbuffcost"));
        m_danGuardData.m_danGuardBuffID = System.Convert.ToInt32(GameUI.Get().GetGlobalText("doublerewardbuff"));

        m_etimer = new ETimer();
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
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
                m_coverBoard.UpdateUI();
            }
        }
    }

    public override void Update()
    {
        if (m_danGuardData.m_sweepState == enumDanGuardSweepState.SWEEPING)
        {
            // Both checks run in the same frame, so the tick that takes remaintime below zero also
            // finishes the sweep.
            if (m_danGuardData.remaintime >= 0)
            {
                m_danGuardData.remaintime -= Time.deltaTime;
                if (m_etimer.TimePass(m_fInterval))
                {
                    if (m_coverBoard != null)
                    {
                        m_coverBoard.UpdateSweepTime();
                    }
                }
            }
            if (m_danGuardData.remaintime < 0)
            {
                m_etimer.Stop();
                // Changing the state here ends the countdown, since Update only acts while
                // SWEEPING.
                m_danGuardData.m_sweepState = enumDanGuardSweepState.FINISH_SWEEP;
                if (m_isOpen && m_coverBoard != null)
                {
                    m_coverBoard.UpdateUI();
                }
            }
        }
    }

    public void UpdatePassLevel(int historybest)
    {
		// Looks up the row for the player's stored history best stage and takes its skipable value
		// as the pass stage.
		m_danGuardData.m_danGuardPassStage = System.Convert.ToInt32(m_SkipTable.GetIniData(GameMain.m_sGameMain.m_Me.m_Data.m_danGuardHistoryBestStage.ToString(),"skipable"));
    }

    public void UpdateDoubleBuffUI()
    {
        // Reset first so the flag ends true only when some buff on the player has the configured
        // double reward buff ID.
        Get().m_danGuardData.bBuff = false;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_BuffDataList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_BuffDataList[i].m_iBuffID == Get().m_danGuardData.m_danGuardBuffID)
            {
                Get().m_danGuardData.bBuff = true;
                break;
            }
        }
        if (m_coverBoard != null)
        {
            m_coverBoard.UpdateDoubleBuffUI();
        }

    }

    public void UpdateCover2()
    {
        // The timer must be running for TimePass in Update to pace the sweep label.
        m_etimer.Start();
        if (m_coverBoard != null && m_isOpen)
            m_coverBoard.UpdateUI();
    }

    public void UpdateCover4()
    {
        if (m_coverBoard != null && m_isOpen)
            m_coverBoard.ShowCover4(true);
    }
}
