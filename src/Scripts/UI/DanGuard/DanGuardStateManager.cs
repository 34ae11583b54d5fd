/*
 * Shows the dan guard in-stage status board and forwards monster, stage label and stove life
 * updates to it when it exists. The asset is requested only on the first show, and the board's
 * values are set on every Show before its visibility changes. Hiding also clears the monster
 * label.
 */
using UnityEngine;

public class DanGuardStateManager : UIBase
{
    static private DanGuardStateManager m_Manager;
    public DanGuardData m_danGuardData;
    public DanGuardStateBoard m_stateBoard;

    public DanGuardStateManager() { }

    static public DanGuardStateManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardStateManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardStateManager";
        m_SrcName = "DanGuardStateBoard";
        m_danGuardData = DanGuardCoverManager.Get().m_danGuardData;
    }

    public override void Show(bool isShow)
    {
        // m_isOpen is set directly rather than through PrioritySet.
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        // Without a board, Show only records m_isOpen and the update methods do nothing.
        if (m_stateBoard != null)
        {
			m_stateBoard.SetValue();
            m_stateBoard.gameObject.SetActiveRecursively(isShow);
            if (!isShow)
            {
                m_stateBoard.m_monsterLabel.text = string.Empty;
            }
        }
    }

    public void UpdateMonsterLabel()
    {
        if (m_stateBoard != null)
        {
            m_stateBoard.UpdateMonsterLabel();
        }
    }

    public void UpdateStageLabel()
    {
        if (m_stateBoard != null)
        {
            m_stateBoard.UpdateStageLabel();
        }
    }

    public void UpdateStoveLife(float f)
    {
        if (m_stateBoard != null)
        {
            m_stateBoard.UpdateStoveLife(f);
        }
    }
}
