/*
 * Singleton controller for a help board. Init registers it with the priority system, and the first
 * Show(true) requests the board asset by m_SrcName. Once the board is loaded, Show toggles its
 * objects, and page, exchange and style-index calls are forwarded to it. Until then those calls do
 * nothing beyond the load request.
 */
using UnityEngine;

public class NewComerHelperManager : UIBase  //新手帮助界面
{
    private static NewComerHelperManager m_Manager;

    public NewComerHelperBroad m_NewComerHelperBroad;

    public JieDuanZhuiQiuBroad m_JieDuanZhuiQiuBroad;
    /// <summary>
    /// Current style index. It starts at 4, and only SetIndex changes it.
    /// </summary>
    private int m_CurIndex = 4;

    public static NewComerHelperManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewComerHelperManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "NewComerHelperManager";
        m_SrcName = "NewComerHelperBroad";

        // The new entry adds itself to the priority manager's list, so no variable is kept.
        new PriorityUI(this, PriorityType.PRIOR_NEWCOMERHELPER, WeightType.WEIGHT_ONE);
    }
    public override void Show(bool isShow)
    {
        this.PrioritySet(isShow);

        // The load is requested once, and only on a show, so hiding a board that was never loaded
        // sends nothing.
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // OnShow runs after activation on every show.
                m_NewComerHelperBroad.OnShow();
            }
        }
    }
    public override void Show()
    {
        // Before the board loads, Show() opens it; after that, it flips the board's current active
        // state.
        if (m_NewComerHelperBroad == null)
        {
            Show(true);
        }
        else
        {
            bool state = m_NewComerHelperBroad.gameObject.active;
            Show(!state);
        }
    }
    public void Show(int index)
    {
        // Page switches are dropped until the board has loaded.
        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.Show(index);
        }
    }

    #region 对现有数据进行处理
    public void DealDuiHuan()
    {
        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.DealDuiHuan();
        }
    }
    #endregion

    #region  网站
    public void openSina()
    {
        // Opens a fixed external page in the system browser through Application.OpenURL.
        Application.OpenURL("http://www.sina.com");
    }

    public void openTencent()
    {
        Application.OpenURL("http://www.qq.com");
    }
    #endregion

    #region  当前界面样式
    public int GetIndex()
    {
        return m_CurIndex;
    }

    public void SetIndex(int index)
    {
        m_CurIndex = index;
    }

    #endregion
}
