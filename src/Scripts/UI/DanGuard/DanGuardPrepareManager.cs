/*
 * Shows the dan guard prepare board, using the data from DanGuardCoverManager. It sets m_isOpen
 * itself rather than going through PrioritySet. When asked to show while the next stage number is
 * 0 or 1, it drops itself from m_NeedShowUI and returns without opening, loading or changing
 * m_isOpen. Hiding with the board loaded also removes it from that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DanGuardPrepareManager : UIBase
{
    static private DanGuardPrepareManager m_Manager;
    public DanGuardData m_danGuardData;
    public DanGuardPrepareBoard m_prepareBoard;

    public DanGuardPrepareManager() { }

    static public DanGuardPrepareManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardPrepareManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardPrepareManager";
        m_SrcName = "DanGuardPrepareBoard";
        m_danGuardData = DanGuardCoverManager.Get().m_danGuardData;
    }

    public override void Show(bool isShow)
    {

        if (isShow)
        {
            // Removing itself here does not show the next queued UI.
            if (m_danGuardData.m_iNextStageNo == 1 || m_danGuardData.m_iNextStageNo == 0)
            {
                if (m_danGuardData.m_NeedShowUI.Contains(this))
                {
                    m_danGuardData.m_NeedShowUI.Remove(this);
                }
                return;
                
            }
        }
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_prepareBoard != null)
        {
            m_prepareBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_prepareBoard.InitClose();
            }
            else
            {
                if (m_danGuardData.m_NeedShowUI.Contains(this))
                {
                    m_danGuardData.m_NeedShowUI.Remove(this);
                }

            }
        }

    }
}
