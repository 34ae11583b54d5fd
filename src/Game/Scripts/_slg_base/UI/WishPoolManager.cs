/*
 * Drives the wish pool board: two cooldown countdowns, the lingqi progress bar, and the reward
 * partner head that pulses and flies into the bag when the bar fills. Server values arrive through
 * SetSingleRemainTime, SetTenRemainTime and SetPartner, and as targets added to
 * m_ProgressValueList, and Update advances everything each frame. The queue is consumed front
 * first: m_CurProgressValue climbs toward each target, snaps to it, hands it to FlyPartnerHead and
 * drops it. The label, head and fly steps run only while m_WishPoolBroad exists and its
 * m_PuSaPanel is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WishPoolManager : UIBase
{
    // The spirit (lingqi) bar is full at 100 (m_CurProgressValue is a percentage).
    public const float WISHPOOL_VALUE_MAX = 100f;
    private static WishPoolManager m_Manager = null;
    public WishPoolBroad m_WishPoolBroad = null;

    /// <summary>
    /// The general_main table, keyed by partner id, is read for the rank column by GetQuaColor and
    /// SetPartner.
    /// </summary>
    private Table m_GeneralTable = null;

    public UILabel m_RemainTimeLabel11;
    public UILabel m_RemainTimeLabel22;

    /// <summary>
    /// Remaining seconds as last set. Each Update recomputes m_SingleRemainTime from this value and
    /// the real time elapsed, and the Ten pair works the same way.
    /// </summary>
    public float m_SingleBeginRemainTime;
    public float m_TenBeginRemainTime;
    public float m_SingleRemainTime;
    public float m_TenRemainTime;

    public BagItemBroad m_RewardPartnerHead;

    public UISprite m_RewardPartnerPinjieSprite;

    public int m_RewardPartnerId = 0;

    public UIFilledSprite m_WaterSprite;
    public UIFilledSprite m_WaterFogSprite;


    public bool canbegin = false;

    public UILabel m_CurLingQingLabel;

    public List<float> m_ProgressValueList;

    private float m_curProgressValue;

    /// <summary>
    /// Only values above 100 are clamped; a negative value is stored as given. With the sprites
    /// bound, 45.7 gives a fill of 0.457 and the label 45%, while exactly 100 shows dictionary text
    /// 10661 instead. m_WaterFogSprite and m_CurLingQingLabel must be bound whenever m_WaterSprite
    /// is.
    /// </summary>
    public float m_CurProgressValue
    {
        get
        {
            return m_curProgressValue;
        }
        set
        {
            m_curProgressValue = value;

            m_curProgressValue = (m_curProgressValue > 100) ? 100 : m_curProgressValue;
            if (m_WaterSprite != null)
            {
                m_WaterSprite.fillAmount = m_curProgressValue / 100f;
                m_WaterFogSprite.fillAmount = m_curProgressValue / 100f;
                if (Math.Abs(100 - m_curProgressValue) == 0)
                {
                    m_CurLingQingLabel.text = GameUI.Get().GetDicText(10661);
                }
                else
                {
                    m_CurLingQingLabel.text = Math.Floor(m_curProgressValue) + "%";
                } 
            }
        }
    }

    /// <summary>
    /// -1 means not yet stamped; the next update records realtimeSinceStartup as the start of the
    /// countdown.
    /// </summary>
    public float m_SingleStartTime = -1;
    public float m_TenStartTime = -1;


    public int curType = 1;

    public float m_beginTime = -1;
    public WishPoolManager()
    { 
    }

    //单例模式
    public static WishPoolManager Get()
    {
        // Get does not call Init, so m_ProgressValueList and m_GeneralTable stay null until Init
        // has run.
        if (m_Manager == null)
        {
            m_Manager = new WishPoolManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        RenderSettings.ambientLight = Color.white;
        m_Name = "WishPoolManager";
        m_SrcName = "WishPoolBroad";
        m_ProgressValueList = new List<float>();
        m_GeneralTable = TableManager.Get().GetTableFrom("general_main");
        new PriorityUI(this, PriorityType.PRIOR_DONGTIAN, WeightType.WEIGHT_ONE, true);
    }

    public void ShowScene(bool isShow, byte showType = (byte)0)
    {
        // The static show type is stored before Show, so it is already set when the board is
        // initialised.
        WishPoolBroad.m_ShowType = showType;
        Show(isShow);
    }


    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (m_is_SendLoad == false)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_WishPoolBroad != null)
        {
            if (isShow == true)
            {
                // Multi-touch stays off while the board is shown and is switched back on when it
                // is hidden.
                Input.multiTouchEnabled = false;
                m_WishPoolBroad.InitMainScene();
            }
            else
            {
                Input.multiTouchEnabled = true; 
                // Children are deactivated recursively, and then the root object alone is switched
                // back on.
                m_WishPoolBroad.gameObject.SetActiveRecursively(isShow);
                m_WishPoolBroad.gameObject.active = true;
            }

            // busy is cleared on every show or hide that reaches a loaded board.
            m_WishPoolBroad.busy = false;
        }
    }

    public override void Show()
    {
        if (m_WishPoolBroad == null)
        {
            Show(true);
        }
        else
        {
            bool isShow = m_isOpen;
            Show(!isShow);
        }
    }

    public string GetQuaColor(int partnerId)
    {
        int rankCode = Convert.ToInt16(m_GeneralTable.GetIniData(partnerId.ToString(), "rank"));
        string qualityColor = Item.GetQualityColor((eITEMQUALITY)rankCode);
        return qualityColor;
    }

    public override void Update()
    {
        // Six seconds of real time after m_beginTime, while m_BoxHuoBan is enabled, the model data
        // is cleared and the stamp reset to -1.
        if (m_beginTime != -1 && m_WishPoolBroad != null && m_WishPoolBroad.m_BoxHuoBan.enabled && Time.realtimeSinceStartup - m_beginTime >= 6f)
        {
            m_beginTime = -1;
            m_WishPoolBroad.ClearModelData();
        }

        UpdateBroadTime();
        UpdateTenTime();
        UpdateSingleTime();
        UpdateLingQiValue();
        UpdatePartnerHeadState();
    }
    private void UpdateSingleTime()
    {
        if (m_SingleRemainTime > 0)
        {
            if (m_SingleStartTime == -1)
            {
                m_SingleStartTime = Time.realtimeSinceStartup;
            }
            // For example, after SetSingleRemainTime(90) and 30 s of real time, this gives 60.
            // realtimeSinceStartup is not scaled by Time.timeScale.
            m_SingleRemainTime = m_SingleBeginRemainTime - (Time.realtimeSinceStartup - m_SingleStartTime);
        }
        else
        {
            m_SingleStartTime = -1;
        }
    }

    public void SetSingleRemainTime(float time)
    {
        m_SingleRemainTime = time;
        m_SingleBeginRemainTime = time;
        m_SingleStartTime = -1;
    }
    
    private void UpdateTenTime()
    {
        if (m_TenRemainTime > 0)
        {
            if (m_TenStartTime == -1)
            {
                m_TenStartTime = Time.realtimeSinceStartup;
            }
            m_TenRemainTime = m_TenBeginRemainTime - (Time.realtimeSinceStartup - m_TenStartTime);
        }
        else
        {
            m_TenStartTime = -1;
        }
    }

    public void SetTenRemainTime(float time)
    {
        m_TenRemainTime = time;
        m_TenBeginRemainTime = time;
        m_TenStartTime = -1;
    }

    private void UpdateBroadTime()
    {
        if (m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
        {
            if (m_SingleRemainTime > 0)
            {
                // The float is truncated before the millisecond conversion, so 59.8 s is passed as
                // 59000.
                m_RemainTimeLabel11.text = string.Format(GameUI.Get().GetDicText(10656), BufferBroad.Get().TimeFormat(((int)m_SingleRemainTime) * 1000));
            }
            else
            {
                m_RemainTimeLabel11.text = GameUI.Get().GetDicText(10659);
            }

            if (m_TenRemainTime > 0)
            {
                m_RemainTimeLabel22.text = string.Format(GameUI.Get().GetDicText(10657), BufferBroad.Get().TimeFormat(((int)m_TenRemainTime) * 1000));
            }
            else
            {
                m_RemainTimeLabel22.text = GameUI.Get().GetDicText(10660);
            }
        }
    }

    public void SetPartner(int id)
    {
        m_RewardPartnerId = id;

        if (m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
        {
            m_RewardPartnerHead.Refresh(Item.GetItem(m_RewardPartnerId));
            int rankCode = Convert.ToInt32(m_GeneralTable.GetIniData(m_RewardPartnerId.ToString(), "rank"));
            m_RewardPartnerPinjieSprite.spriteName = GeneralItem.GetPinJiePicName(rankCode);
            m_RewardPartnerPinjieSprite.MakePixelPerfect();
        }
    }

    public void UpdatePartnerHeadState()
    {
        if (m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
        {
            // The comparison is exact: it is true only when the value is precisely 100, which the
            // setter's clamp produces for any larger input.
            if (Math.Abs(m_CurProgressValue - 100) == 0)
            {
                UpdatePartnerHeadColor(true); 
            }
            else
            {
                UpdatePartnerHeadColor(false);
            }
        }
    }

    private void UpdatePartnerHeadColor(bool isAni)
    {
        Color tempColor = m_RewardPartnerHead.m_iconSprite.color;

        if (isAni)
        {
            // Alpha rises by 1 per second and wraps to its fractional part, so the head fades in
            // over each second and drops back. For example, 0.98 plus 0.03 gives 1.01, which
            // becomes 0.01.
            tempColor.a += 1f * Time.deltaTime;
            tempColor.a = (tempColor.a * 1000) % 1000 / 1000;
        }
        else
        {
            tempColor.a = 1f;
        }

        m_RewardPartnerHead.m_iconSprite.color = tempColor;
    }

    private void UpdateLingQiValue()
    {
        if (m_WishPoolBroad != null && m_ProgressValueList.Count != 0)
        { 
            // For example, a current value of 40 with queue [70] rises 30 per second and passes 70
            // after about a second. The next frame's greater-than branch then snaps it back to 70
            // and dequeues. A front value below the current one, such as 20 after 100, is taken at
            // once.
            if (m_ProgressValueList[0] != m_CurProgressValue)
            {
                if (m_CurProgressValue > m_ProgressValueList[0])
                {
                    MoveNextValue();
                }
                else
                {
                    m_CurProgressValue += 30f * Time.deltaTime;
                }
            }else if (m_ProgressValueList[0] == m_CurProgressValue)
            {
                MoveNextValue();
            }
        }
    }

    private void MoveNextValue()
    {
        // The front value is applied and passed to FlyPartnerHead before it is removed, so a
        // queued 100 can trigger the reward flight.
        m_CurProgressValue = m_ProgressValueList[0];
       
        FlyPartnerHead(m_ProgressValueList[0],false);
        m_ProgressValueList.RemoveAt(0);
        
    }

    public void beginShowGeneral()
    {
        if (m_ProgressValueList.Count != 0 &&
        m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel.active)
        {

             m_WishPoolBroad.begin();

        }
    }

    public void ResetLingQiValue()
    {
        if (m_ProgressValueList.Count != 0)
        {
            // Jumps straight to the last queued value and does not call FlyPartnerHead for the
            // values it skips.
            m_CurProgressValue = m_ProgressValueList[m_ProgressValueList.Count - 1];
            m_ProgressValueList.Clear();
        }
    }

    public void FlyPartnerHead(float temp ,bool fromclick = false)
    {
        if (m_WishPoolBroad != null && m_WishPoolBroad.m_PuSaPanel != null && m_WishPoolBroad.m_PuSaPanel.active)
        {
            if (Math.Abs(temp - 100) == 0)
            {
                // In ten mode a full bar flies the reward automatically. In single mode only a
                // call with fromclick true does, because MoveNextValue always passes false.
                if (curType == 10 || (curType == 1 && fromclick) )
                {
                m_CurProgressValue = 0f;
                //往背包添加卡牌的表现（以飞背包icon的方式展示）
                Item heroItem = Item.GetItem(m_RewardPartnerId);
                ItemFlyIntoBagManager.m_sItemFly.Fly(heroItem);

                //添加卡牌的字幕
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10662), heroItem.attribute_normal.name));
                }
            }
        }
    }

    public void NotBusy()
    {
        if (m_WishPoolBroad != null)
        {
            m_WishPoolBroad.busy = false;
        }
    }
}
