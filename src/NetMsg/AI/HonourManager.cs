/*
 * Holds three ranking lists (power, partner, wealth), each with a countdown and an award flag, for
 * the honour board. Each Set method stores its array, seeds the remaining and begin-remaining
 * times with the given value, marks the start as unset (-1) and clears the award flag. Update runs
 * every frame. It first asks an active board to refresh its time display, then recomputes each
 * remaining time from real time since the first frame after the Set. The board is loaded on the
 * first Show call. UpdateShowScene redraws only while the board is visible.
 */
using UnityEngine;

public class HonourManager : UIBase
{
    public const byte m_CurPageMaxCellNum = 4;

    private static HonourManager m_Manager;

    public HonourBroad m_HonourBroad;

    public PowerCellData[] m_PowerCellData;               //战力信息
    public PartnerCellData[] m_PartnerCellData;           //义士信息
    public WealthCellData[] m_WealthCellData;             //财富信息

    /// <summary>
    /// -1 means "not started". The first update that sees a positive remaining time replaces it
    /// with Time.realtimeSinceStartup.
    /// </summary>
    public float m_PowerStartTime = -1;
    public float m_PartnerStartTime = -1;
    public float m_WealthStartTime = -1;

    /// <summary>
    /// The value given to the Set method; each frame subtracts elapsed real time from it.
    /// </summary>
    public float m_PowerBeginRemainTime;           //战力剩余时间
    public float m_PartnerBeginRemainTime;         //义士剩余时间
    public float m_WealthBeginRemainTime;          //财富剩余时间
    
    /// <summary>
    /// Live values, rewritten every frame while positive.
    /// </summary>
    public float m_PowerRemainTime;           //战力剩余时间
    public float m_PartnerRemainTime;         //义士剩余时间
    public float m_WealthRemainTime;          //财富剩余时间

    public bool m_PowerAwardFinished;           //战力领奖
    public bool m_PartnerAwardFinished;         //义士领奖
    public bool m_WealthAwardFinished;          //财富领奖

    public string m_OtherPlayerName = string.Empty;
    public long m_OtherPlayerGuid;

    public byte m_CurPageNum; //当前界面显示页数,一页显示四个条目
    public UILabel m_PageTipLabel;



    public static HonourManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HonourManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "HonourManager";
        m_SrcName = "HonourBroad";
    }
    public override void Show(bool isShow)
    {
        // The open flag is set even before the board has loaded.
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {

            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_HonourBroad != null)
        {
            m_HonourBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_HonourBroad.ShowScene();
            }
        }
    }

    public void UpdateShowScene()
    {
        // Show(true) is re-run only for a loaded, active board, so ShowScene rebuilds what is on
        // screen.
        if (m_HonourBroad == null || !m_HonourBroad.gameObject.active)
            return;

        Show(true);
    }


    public override void Update()
    {
        // The board refresh runs before this frame's remaining times are recomputed.
        UpdateHonourBroadTime();
        UpdateRemainTime();
    }

    private void UpdateRemainTime()
    {
        UpdatePowerTime();
        UpdatePartnerTime();
        UpdateWealthTime();
    }

    private void UpdatePowerTime()
    {
        // A time of 0 or less from the Set method never starts counting.
        if (m_PowerRemainTime > 0)
        {
            if (m_PowerStartTime == -1)
            {
                m_PowerStartTime = Time.realtimeSinceStartup;
            }            
            // Example: Set with 60, first update at real time 100 stores start 100; at 130 the
            // remaining time is 60 - 30 = 30. Once it drops to 0 or below, the start goes back to
            // -1 and the value stays where it fell until the next Set.
            m_PowerRemainTime = m_PowerBeginRemainTime - (Time.realtimeSinceStartup - m_PowerStartTime);
            
        }
        else
        {
            m_PowerStartTime = -1;
        }
    }

    private void UpdatePartnerTime()
    {
        if (m_PartnerRemainTime > 0)
        {
            if (m_PartnerStartTime == -1)
            {
                m_PartnerStartTime = Time.realtimeSinceStartup;
            }
            m_PartnerRemainTime = m_PartnerBeginRemainTime - (Time.realtimeSinceStartup - m_PartnerStartTime);
            
        }
        else
        {
            m_PartnerStartTime = -1;
        }
    }

    private void UpdateWealthTime()
    {
        if (m_WealthRemainTime > 0)
        {
            if (m_WealthStartTime == -1)
            {
                m_WealthStartTime = Time.realtimeSinceStartup;
            }
            m_WealthRemainTime = m_WealthBeginRemainTime - (Time.realtimeSinceStartup - m_WealthStartTime);
            
        }
        else
        {
            m_WealthStartTime = -1;
        }
    }

    //UIHonourBraod的时间显示处理
    private void UpdateHonourBroadTime()
    {
        if (m_HonourBroad != null && m_HonourBroad.gameObject.active)
        {
            m_HonourBroad.UpdateTime();
        }
    }

    public void SetPowerCellData(PowerCellData[] CellData, float time)
    {
        m_PowerCellData = CellData;

        m_PowerRemainTime = time;
        m_PowerBeginRemainTime = time;
        // Resetting the start makes the next frame time from the new value, even if a countdown
        // was running.
        m_PowerStartTime = -1;
        // Each new list reopens its award.
        m_PowerAwardFinished = false;       //设置领奖
    }

    public void SetPartnerCellData(PartnerCellData[] CellData, float time)
    {
        m_PartnerCellData = CellData;

        m_PartnerRemainTime = time;
        m_PartnerBeginRemainTime = time;
        m_PartnerStartTime = -1;
        m_PartnerAwardFinished = false; 
    }

    public void SetWealthCellData(WealthCellData[] CellData, float time)
    {
        m_WealthCellData = CellData;

        m_WealthRemainTime = time;
        m_WealthBeginRemainTime = time;
        m_WealthStartTime = -1;
        m_WealthAwardFinished = false;
    }
}
