/*
 * Shows one shop goods entry and handles buying it. SetData copies a DataShopGoods into the price,
 * icon, limit and cooldown widgets, and the price labels are formatted by the tag in
 * ShopBroad.s_eCurShopTag. Clicking checks VIP level and currency, then either opens the board's
 * deal panel or sends a one-unit buy message and starts a cooldown. The cooldown state lives in
 * the shared DataShopGoods (m_fcd, m_lastTime, m_bIsLastCDBuy). Update ticks it once per second,
 * and OnMyEnable resumes it when the data is set again. IsCanBuy greys the entry and turns off its
 * collider while limits or the cooldown block purchase.
 */
using UnityEngine;

public class ShopGoods : DragWinProc
{

    /// <summary>
    /// Most widgets are found under the parent transform. Only gray is a child of this object, so
    /// gray's parent, whose collider IsCanBuy toggles, is this object itself.
    /// </summary>
    void Awake()
    {
        m_lblName = transform.parent.FindChild("Label(name)").GetComponent<UILabel>();
        m_lblPrice = transform.parent.FindChild("Label(price)").GetComponent<UILabel>();
        m_lblOldPrice = transform.parent.FindChild("Label(oldPrice)").GetComponent<UILabel>();
        m_lblDisPrice = transform.parent.FindChild("Label(disPrice)").GetComponent<UILabel>();
        m_sprIcon = transform.parent.FindChild("Sprite (good)").GetComponent<UISprite>();
        m_sprRank = transform.parent.FindChild("Sprite (rank)").GetComponent<UISprite>();
        m_lblLimitNum = transform.parent.FindChild("Label(limitNum)").GetComponent<UILabel>();
        m_lblLimitTime = transform.parent.FindChild("Label(limitTime)").GetComponent<UILabel>();
        m_sprTitle= transform.parent.FindChild("Sprite (title)").GetComponent<UISprite>();
        m_sprLine = transform.parent.FindChild("line/Sprite (line)").GetComponent<UISprite>();
        m_sprGray = transform.FindChild("gray").GetComponent<UISprite>();
    }
    UILabel m_lblName;
    public UILabel m_lblPrice;
    UILabel m_lblOldPrice;
    UILabel m_lblDisPrice;
    UISprite m_sprIcon;
    UISprite m_sprRank;
    public UILabel m_lblLimitNum;
    UILabel m_lblLimitTime;
    public UISprite m_sprTitle;
    UISprite m_sprLine;
    UISprite m_sprGray;

    /// <summary>
    /// This field shadows the inherited object name inside the class, and m_sName uses it. OnClick
    /// writes gameObject.name to reach the object's own name.
    /// </summary>
    string name;
    int price;
    int oldPrice;
    int disPrice;
    int mCD;

    public DataShopGoods m_Data = null;
    public long m_i64GoodsGUID;
    public int m_iGoodsId;
    public int m_iPriceAdd;
    /// <summary>
    /// The input is divided by 1000 with integer division: 5000 becomes 5, and anything below 1000
    /// becomes 0. The setter reads m_PerLimit, so SetLimitNum must run first. A per-person limit of
    /// 1 or a zero cooldown clears the countdown label.
    /// </summary>
    public int m_ibuyCD
    {
        get { return mCD; }
        set
        {
            mCD = value/1000;
            if (m_PerLimit == 1 || mCD == 0)
            {
                m_lblLimitTime.text = "";
            }
        }
    }
    /// <summary>
    /// SetLimitNum treats -1 as no limit and 0 as nothing left to buy.
    /// </summary>
    public int m_Serverlimit = -1;
    public int m_PerLimit = -1;
    /// <summary>
    /// A value of 0 sends the click to the deal panel, and any other value buys one unit at once.
    /// </summary>
    public int m_ibuyOnce;

    public int m_Type;
    public string m_sName
    {
        get { return name; }
        set
        {
            if (m_lblName != null)
            {
                m_lblName.text = value.ToString();
            }
            name = value;
        }
    }
    /// <summary>
    /// Zero shows an empty label. The suffix text depends on the current tag: one text for yuanqi,
    /// one for the jifen shop, and a third for every other tag.
    /// </summary>
    public int m_iPrice
    {
        get { return price; }
        set
        {
            if (m_lblPrice != null)
            {
                if (value == 0)
                {
                    m_lblPrice.text = "";
                }
                else
                {
                    if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                        m_lblPrice.text = GameUI.Get().GetDicText(12543) + value.ToString() + GameUI.Get().GetDicText(10296);
                }
            }
            price = value;
        }
    }
    /// <summary>
    /// Besides the label, this setter fits the strike line to the label: the label's relativeSize.x
    /// times its localScale.x becomes the line's localScale.x, so a label 0.5 wide at scale 40
    /// gives 20. Zero hides the line.
    /// </summary>
    public int m_iOldPrice
    {
        get { return oldPrice; }
        set
        {
            if (m_lblOldPrice != null)
            {
                if (value == 0)
                {
                    m_lblOldPrice.text = "";
                    m_sprLine.alpha = 0;
                    
                }
                else
                {
                    if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                        m_lblOldPrice.text = GameUI.Get().GetDicText(10607) + value.ToString() + GameUI.Get().GetDicText(10296);

                    m_sprLine.alpha = 1;
                    Vector3 v3 = m_sprLine.transform.localScale;
                    v3.x = m_lblOldPrice.relativeSize.x * m_lblOldPrice.transform.localScale.x;
                    m_sprLine.transform.localScale = v3;
                }
            }
            oldPrice = value;
        }
    }
    /// <summary>
    /// Uses the same tag-based formatting as m_iPrice with its own prefix text, and zero clears the
    /// label.
    /// </summary>
    public int m_iDisPrice
    {
        get { return disPrice; }
        set
        {
            if (m_lblDisPrice != null)
            {
                if (value == 0)
                {
                    m_lblDisPrice.text = "";
                }
                else
                {
                    if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
                    {
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(12544);
                    }
                    else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
                    {
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(12545);
                    }
                    else
                        m_lblDisPrice.text = GameUI.Get().GetDicText(10608) + value.ToString() + GameUI.Get().GetDicText(10296);
                }
            }
            disPrice = value;
        }
    }
    /// <summary>
    /// Falls back to the weizhi sprite when the icon's atlas has no sprite with the given name. The
    /// atlas must be set before this is assigned, as SetData does.
    /// </summary>
    public string m_IconName
    {
        get { return m_sprIcon.spriteName; }
        set 
        {
            if (m_sprIcon.atlas.GetSprite(value) == null)
            {
                m_sprIcon.spriteName = "weizhi";
            }
            else
            {
                m_sprIcon.spriteName = value;
            }
        }
    }

    public int m_Index = 1;

    ETimer m_timer = new ETimer();
    bool m_bIsBegin;
    /// <summary>
    /// Treats "0" and the empty string as no time limit and clears the label.
    /// </summary>
    public string m_LimitTime
    {
        get { return m_lblLimitTime.text; }
        set
        {
            if (value == "0" || value == string.Empty)
            {
                m_lblLimitTime.text = "";
            }
            else
            {
                m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12546),value);
            }
        }
    }

    /// <summary>
    /// Each time m_timer.TimePass(1) returns true, m_Data.m_fcd drops by one and the label shows it
    /// through TimeFormat in milliseconds. At zero the timer stops, m_fcd reloads from mCD for the
    /// next purchase, buying is re-enabled and m_bIsLastCDBuy is cleared. m_lastTime is stamped on
    /// every tick so OnMyEnable can measure how long the entry went without updates.
    /// </summary>
    void Update()
    {
        if (m_Data == null)
        {
            return;
        }
        if (m_Data.m_bIsLastCDBuy)
        {
            if (m_timer.TimePass(1))
            {
                if (m_Data.m_fcd > 0)
                {
                    m_Data.m_fcd--;
                    m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547),BufferBroad.Get().TimeFormat((int)m_Data.m_fcd* 1000));
                }
                else
                {
                    m_timer.Stop();
                    m_Data.m_fcd = mCD;
                    m_lblLimitTime.text = "";
                    IsCanBuy(true);
                    m_Data.m_bIsLastCDBuy = false;
                }
                m_Data.m_lastTime = Time.time;
            }
        }
        
    }

    void OnMyEnable()
    {
        // No countdown applies with a per-person limit of 1, a zero cooldown, or no cooldown
        // purchase pending.
        if (m_PerLimit == 1 || mCD == 0 || !m_Data.m_bIsLastCDBuy)
        {
            m_lblLimitTime.text = "";
        }
        else
        {
            // If more time than m_fcd has passed, the cooldown is dropped. Otherwise the elapsed
            // time, truncated to whole seconds, is subtracted and the timer restarts: with m_fcd
            // at 10 and 4.5 s elapsed, m_fcd becomes 6.
            if (Time.time - m_Data.m_lastTime > m_Data.m_fcd)
            {
                m_timer.Stop();
                m_Data.m_bIsLastCDBuy = false;
            }
            else
            {
                m_timer.Stop();
                m_timer.Start();
                m_Data.m_fcd = m_Data.m_fcd - (int)(Time.time - m_Data.m_lastTime);
                IsCanBuy(false);
                m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547),BufferBroad.Get().TimeFormat((int)m_Data.m_fcd* 1000));
            }
        }
    }

    /// <summary>
    /// Starts a cooldown of mCD on the shared data and disables buying. This is skipped when the
    /// per-person limit is 1, the cooldown is 0 or the server limit is 1.
    /// </summary>
    public void SetBeginCD()
    {
        if (m_PerLimit == 1 || mCD == 0 || m_Serverlimit == 1)
        {
            
        }
        else
        {
            m_timer.Stop();
            m_timer.Start();
            IsCanBuy(false);
            m_Data.m_bIsLastCDBuy = true;
            m_Data.m_lastTime = Time.time;
            m_Data.m_fcd = mCD;
            m_lblLimitTime.text = string.Format(GameUI.Get().GetDicText(12547),BufferBroad.Get().TimeFormat((int)m_Data.m_fcd * 1000));
        }
    }

    /// <summary>
    /// Picks the limit label: per-person text when only that is limited, server-wide text whenever
    /// a server limit exists, and an empty label when both are -1. A zero count then overrides
    /// this, and server wins when both are 0. Either count at 0 disables buying.
    /// </summary>
    void SetLimitNum(int serverlimit,int perlimit, int maxServer, int Maxper)
    {
        m_Serverlimit = serverlimit;
        m_PerLimit = perlimit;
        if (serverlimit == -1 && perlimit != -1)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12548),perlimit.ToString()+"/"+Maxper.ToString());
        }
        else if (serverlimit != -1)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12549),serverlimit.ToString()+"/"+ maxServer.ToString());
        }
        else if (serverlimit == -1 && perlimit == -1)
        {
            m_lblLimitNum.text = "";
        }
        if (perlimit == 0)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12548),perlimit.ToString()+"/"+Maxper.ToString());
        }
        if (serverlimit == 0)
        {
            m_lblLimitNum.text = string.Format(GameUI.Get().GetDicText(12549),serverlimit.ToString()+"/"+maxServer.ToString());
        }
        if (m_Serverlimit == 0 || perlimit == 0)
        {
            IsCanBuy(false);
        }
        else
        {
            IsCanBuy(true);
        }
    }
    
    bool m_bCanBuy = true;
    /// <summary>
    /// Enabling hides the grey overlay with alpha 0. Disabling assigns Color.gray, whose alpha is
    /// 1, so the overlay shows again. Toggling the collider stops or allows clicks and hover on
    /// this object.
    /// </summary>
    void IsCanBuy(bool isCan)
    {
        m_bCanBuy = isCan;
        if (isCan)
        {
            m_sprGray.transform.parent.collider.enabled = true;
            m_sprGray.alpha = 0f;
        }
        else
        {
            m_sprGray.transform.parent.collider.enabled = false;
            m_sprGray.color = Color.gray;
        }
    }

    /// <summary>
    /// Order matters here. Atlases are set before m_IconName, SetLimitNum runs before m_ibuyCD, and
    /// m_ibuyCD runs before OnMyEnable, because each later step reads what the earlier one set.
    /// ShopBroad.s_eCurShopTag must already hold the tag being shown, because the price setters and
    /// the title read it.
    /// </summary>
    public void SetData(DataShopGoods m_goods)
    {
        m_Data = m_goods;
        m_Index = m_goods.m_Index;
        m_iGoodsId = m_goods.m_iGoodsId;
        m_Type = m_goods.m_iGoodsType;
        m_sName = m_goods.m_sName;
        if (m_goods.m_iGoodsType == 1)
        {
            m_sprIcon.atlas = m_sprTitle.atlas = GameUI.Get().m_ItemAtlas;
        }
        else if (m_goods.m_iGoodsType == 2)
        {
            m_sprIcon.atlas = m_sprTitle.atlas = GameUI.Get().m_EquipAtlas;
        }
        else if (m_goods.m_iGoodsType == 3)
        {
            // Type 3 goods use the heads atlas and take their rank badge from the rank column of
            // the general_main table, keyed by goods ID.
            m_sprIcon.atlas = m_sprRank.atlas = GameUI.Get().m_HeadsAtlas;
            Table m_Tab = TableManager.Get().GetTableFrom("general_main");
            int iPingJieAdd = System.Convert.ToInt32(m_Tab.GetIniData(m_goods.m_iGoodsId.ToString(), "rank"));
            m_sprRank.spriteName = GeneralItem.GetPinJiePicName(iPingJieAdd);
        }

        m_sprRank.alpha = m_goods.m_iGoodsType == 3 ? 1 : 0;
        m_IconName = m_goods.m_sIconName;
        // Price and old price start equal, and the old price keeps the full amount under the
        // strike line.
        m_iPrice = m_iOldPrice = m_goods.m_iPrice;
        m_iDisPrice = m_goods.m_iDisPrice;
        m_iPriceAdd = m_goods.m_iPriceAdd;
        m_ibuyOnce = m_goods.m_buyOnce;
        SetLimitNum(m_goods.m_ServerLimit, m_goods.m_iEachLimit, m_goods.m_iMaxServerLimit, m_goods.m_iMaxEachLimit);
        m_ibuyCD = m_goods.m_ibuyCD;
        m_iNeedViplv = m_goods.m_iNeedVipLv;
        m_lblPrice.color = new Color(0.93f, 0.95f, 0.67f, 1f);
        // The red colour compares the full price, because the discounted price is swapped into
        // m_iPrice only further down. The yuanqi tag checks m_iYuanQi, and every other tag checks
        // GetYuanBao.
        if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            if (m_iPrice > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
            {
                m_lblPrice.color = Color.red;
            }
        }
        else
        {
            if (m_iPrice > GameMain.m_sGameMain.m_Me.GetYuanBao())
            {
                m_lblPrice.color = Color.red;
            }
        } 

        if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_NEW)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "new";
        }
        else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_HOTSALE)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "hot";
        }
        else if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_DISCOUNT)
        {
            m_sprTitle.alpha = 1;
            m_sprTitle.spriteName = "sale";
        }
        else
        {
            m_sprTitle.alpha = 0;
        }

        // Outside the discount tag, a non-zero discount replaces the displayed price while
        // m_iOldPrice still shows the original.
        if (ShopBroad.s_eCurShopTag != EMSHOPTAGTYPE.SHOPTAG_DISCOUNT && m_iDisPrice != 0)
        {
            m_iPrice = m_iDisPrice;
        }

        OnMyEnable();
    }

    void OnClick()
    {
        if (gameObject.name == "Button" && ShopManager.Get().m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_Me.GetVipLv() < m_iNeedViplv)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12550),m_iNeedViplv), 0);
                return;
            }
            if (ShopBroad.s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
            {
                // Blocks the purchase when the balance is below either the price or the discounted
                // price.
                if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi < m_iPrice
                || GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi < m_iDisPrice)
                {
                    ScreenFlowWordMgr.Get().Add(12551);
                    return;
                }
            }
            else
            {
                if (GameMain.m_sGameMain.m_Me.GetYuanBao() < m_iPrice
                || GameMain.m_sGameMain.m_Me.GetYuanBao() < m_iDisPrice)
                {
                    ScreenFlowWordMgr.Get().YuanBaoBuZu();
                    return;
                }
            }
            
            if (m_ibuyOnce == 0)
            {
                ShopManager.Get().m_Broad.ShowDealPanel(true, this);
            }
            else
            {
                // A one-unit purchase is sent straight away, and the local cooldown starts right
                // after the send.
                SendBuyShopGoodsMsg m_msg = new SendBuyShopGoodsMsg();
                m_msg.m_Index = m_Index;
                m_msg.m_iGoodsId = m_iGoodsId;
                m_msg.m_iNum = 1;
                m_msg.Send();
                SetBeginCD();
            }
        }
    }
    int m_iNeedViplv;            // vip level needed to buy the goods

    /// <summary>
    /// Builds a tooltip from the goods ID with the item's price zeroed and wires the tooltip's buy
    /// action back to OnClick. The buy button is scaled to zero, which hides it, while buying is
    /// blocked.
    /// </summary>
    void OnGoodsHover(GameObject obj)
    {
        Item m_item=Item.GetItem(m_iGoodsId, 0);
        m_item.attribute_normal.price=0;
        if (ToolTipManager.Get().m_Broad != null)
        {
            ToolTipManager.Get().m_Broad.m_ShopTipBuy = new ShopTipBuy(OnClick);
        }
        BagItemBroad.ShowTooltip(m_item, true, obj,eBroadType.eBroadTypePreview, false, true);
        if (m_bCanBuy)
        {
            ToolTipManager.Get().m_Broad.m_StoreTipBuy.transform.localScale = Vector3.one;
        }
        else
        {
            ToolTipManager.Get().m_Broad.m_StoreTipBuy.transform.localScale = Vector3.zero;
        }
    }
}
