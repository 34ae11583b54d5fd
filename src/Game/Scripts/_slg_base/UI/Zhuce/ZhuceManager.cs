/*
 * Controls the registration screen. Show loads ZhuceBroad once and then shows or hides it, and
 * BackToLogin asks the board to close. The first Show also reads the password and user name length
 * limits from the globalconf table into public fields. Get does not call Init, so m_zcData stays
 * null until Init runs.
 */
using System;
using UnityEngine;

//辅助显示注册界面
public class ZhuceManager : UIBase
{
    //单例作用，首次调用Get建立一个ZhuceManager存储于m_Manager，通过ZhuceManager.Get()再次获取
    public ZhuceBroad m_zcBroad = null;
    private static ZhuceManager m_Manager = null;
    public ZhuceData m_zcData = null;
    public ZhuceManager()
    {
    }

    //单例模式
    public static ZhuceManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ZhuceManager();
        }
        return m_Manager;
    }
    //初始化
    public override void Init()
    {
        m_Name = "ZhuceManager";
        m_SrcName = "ZhuceBroad";

        m_zcData = new ZhuceData();
    }

    //显示界面
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if ( m_is_SendLoad == false )
        {
            m_is_SendLoad = true;
            EUI.Get().Load( m_SrcName );
            // The limits are read once, right after the first load request; before that all four
            // are 0.
            InitLengthData();
        }
        if ( m_zcBroad != null )
        {
            m_zcBroad.gameObject.SetActiveRecursively(isShow);
            if(isShow)
            {
                // Each opening moves the board back to its parent's origin.
                m_zcBroad.transform.localPosition = Vector3.zero;
            }
        }
    }

    public override void Show()
    {
        if ( m_zcBroad == null )
            Show(true);
        if ( m_zcBroad != null )
        {
            // Once the board exists, each call flips its current active state.
            Show(!m_zcBroad.gameObject.active);
        }
    }

    public void BackToLogin()
    {
        if ( m_zcBroad != null )
        {
            m_zcBroad.CloseZhuCe();
        }
    }

    private void InitLengthData()
    {
        Table gconf = TableManager.Get().GetTableFrom("globalconf");
        // A value that is not a whole number makes Convert.ToInt32 throw, and the limits after it
        // are then not read.
        m_PasswardLengthMax = System.Convert.ToInt32(gconf.GetIniData("wanjiamimamax", "Value"));
        m_PasswardLengthMin = System.Convert.ToInt32(gconf.GetIniData("wanjiamimamin", "Value"));
        m_NameLengthMax = System.Convert.ToInt32(gconf.GetIniData("yonghumingmax", "Value"));
        m_NameLengthMin = System.Convert.ToInt32(gconf.GetIniData("yonghumingmin", "Value"));
    }

    public int m_PasswardLengthMax = 0;
    public int m_PasswardLengthMin = 0;

    public int m_NameLengthMax = 0;
    public int m_NameLengthMin = 0;
}
