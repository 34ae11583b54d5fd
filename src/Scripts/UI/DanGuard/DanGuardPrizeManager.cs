/*
 * Shows the dan guard prize board for one pending prize at a time and, when closed, moves on
 * through the m_NeedShowUI queue in the data taken from DanGuardCoverManager. Callers set
 * hasstageprize or hascycleprize before showing, and each show consumes one flag.
 */
using UnityEngine;

public class DanGuardPrizeManager : UIBase
{
    static private DanGuardPrizeManager m_Manager;
    public DanGuardData m_danGuardData;
    public DanGuardPrizeBoard m_prizeBoard;

    /// <summary>
    /// Checked before hascycleprize, so when both are set the stage prize shows first and the cycle
    /// prize needs another Show(true).
    /// </summary>
    public bool hasstageprize = false;
    public bool hascycleprize = false;

    public DanGuardPrizeManager() { }

    static public DanGuardPrizeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardPrizeManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardPrizeManager";
        m_SrcName = "DanGuardPrizeBoard";
        m_danGuardData = DanGuardCoverManager.Get().m_danGuardData;
        new PriorityUI(this, PriorityType.PRIOR_DANGUARD, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        // Records whether this call closes an open board, read before PrioritySet runs; only such
        // a close advances the queue.
        bool b = false;

        if (!isShow && m_isOpen)
        {
            b = true;
        }

        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_prizeBoard != null)
        {
            if (isShow)
            {
                // If neither flag is set, the board is left as it is.
                if (hasstageprize)
                {
                    m_prizeBoard.gameObject.SetActiveRecursively(isShow);
                    m_prizeBoard.SetStagePrize(false);
                    hasstageprize = false;

                }
                else if (hascycleprize)
                {
                    m_prizeBoard.gameObject.SetActiveRecursively(isShow);
                    m_prizeBoard.SetStagePrize(true);
                    hascycleprize = false;
                }
            }
            else
            {
                m_prizeBoard.gameObject.SetActiveRecursively(isShow);
                if (b == true)
                {
                    // Removes the head entry, then shows the new head. With the queue empty and
                    // the guard state at GUARDSUCCESS, the god region opens on its dan guard tab
                    // instead.
                    if (m_danGuardData.m_NeedShowUI.Contains(this))
                    {
                        m_danGuardData.m_NeedShowUI.RemoveAt(0);
                        if (m_danGuardData.m_NeedShowUI.Count > 0)
                        {
                            m_danGuardData.m_NeedShowUI[0].Show(true);
                        }
                        else if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardState == enumDanGuardState.ACTIVITY_DANHOUSESTAGEINFO_GUARDSUCCESS)
                        {
                            GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_DANLUSHOUWEI;
                            GodRegionManager.Get().Show(true);
                        }
                    }
                    else if (GameMain.m_sGameMain.m_Me.m_Data.m_danGuardState == enumDanGuardState.ACTIVITY_DANHOUSESTAGEINFO_GUARDSUCCESS)
                    {
                        GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_DANLUSHOUWEI;
                        GodRegionManager.Get().Show(true);
                    }
                }
            }
        }

    }

}
