/*
 * Shows the dan guard success board with data taken from DanGuardCoverManager, registering a
 * priority entry at Init. Closing it advances the m_NeedShowUI queue the same way the prize board
 * does: it drops the head and shows the next entry. When the queue is empty and the guard state is
 * GUARDSUCCESS, it opens the god region on its dan guard tab instead.
 */
using UnityEngine;

public class DanGuardSuccessManager : UIBase
{
    static private DanGuardSuccessManager m_Manager;
    public DanGuardData m_danGuardData;
    public DanGuardSuccessBoard m_successBoard;

   

    public DanGuardSuccessManager() { }

    static public DanGuardSuccessManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardSuccessManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardSuccessManager";
        m_SrcName = "DanGuardSuccessBoard";
        m_danGuardData = DanGuardCoverManager.Get().m_danGuardData;
        new PriorityUI(this, PriorityType.PRIOR_DANGUARD, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
         if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
         if (m_successBoard != null)
         {
             m_successBoard.gameObject.SetActiveRecursively(isShow);
             if (isShow)
             {
                 m_successBoard.UpdateUI();
             }
             else
             {
                 // Unlike the prize manager, this runs on every hide call with the board loaded,
                 // not only when the board was open. It also runs only while this manager is still
                 // in the queue.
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
             }
         }
    }
}
