/*
 * Shows a small guide board only while the player's level is inside a window and the map is not
 * the home map. The lower bound comes from a global text and the upper bound from the nextfunction
 * table. Show(order, isFinish) stores the current step and opens the board directly. Get runs Init
 * on first creation.
 */
using System;
using UnityEngine;

public class NewWanFaSimpleManager : UIBase
{
    private static NewWanFaSimpleManager m_Manager;
    public NewWanFaSimpleBoard m_Broad;
    public int m_iOrder = 1;
    public bool m_IsFinish;
    private Table temp;
    public static NewWanFaSimpleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewWanFaSimpleManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "NewWanFaSimpleManager";
        m_SrcName = "NewWanFaSimpleBoard";
        
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Reset();
            }
        }
    }

    public void Show()
    {
        // The upper bound is the order1Lv column of the table's last row, keyed by the row count
        // as text; a table of 8 rows gives key "8". The table is fetched once and cached in temp.
        int level = System.Convert.ToInt32(GameUI.Get().GetGlobalText("jijiangkaiqiyindao"));
        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("nextfunction");
        }
        int endlevel = System.Convert.ToInt32(temp.GetIniData(temp.GetIniCount().ToString(), "order1Lv"));
        // The board shows for levels from the lower bound up to one below endlevel. With bounds 10
        // and 40, levels 10 to 39 show, while 9 or 40 hide.
        if (GameMain.m_sGameMain.m_Me.GetLevel() < level || GameMain.m_sGameMain.m_Me.GetLevel() >= endlevel || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            // The hide runs only once the board exists, so an unloaded board is not requested just
            // to hide it.
            if (m_Broad != null)
            {
                Show(false);
            }
            return;
        }
        Show(true);
    }

    public void Show(int order,bool isFinish)
    {
        // This overload skips the level and map check.
        m_iOrder = order;
        m_IsFinish = isFinish;
        Show(true);
    }

    public void ResetPoistion()
    {
        // Re-runs the visibility check before moving the board.
        Show();
        if (m_Broad != null)
        {
            m_Broad.ResetPositon();
        }
    }
}
