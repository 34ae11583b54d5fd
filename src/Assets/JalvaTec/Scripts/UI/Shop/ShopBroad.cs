/*
 * Drives a shop window. Start registers the component with ShopManager, borrows its goods lists
 * keyed by tag, and calls InitValue to wire the labels, the six item slots, the three tab
 * checkmarks and the two scrolling news lines. ChangeTag sets the static current tag and the page
 * count; UpdateGoodsByTag then fills the slots for the current page, and CheckRollColor enables or
 * blocks the page arrows. Clicking an item goes through ShowDealPanel, which checks funds and bag
 * space before opening the purchase panel. While that panel is open, Update cleans the typed
 * quantity every frame and recomputes the cost, and it also advances the news ticker through
 * UpdateDongTai.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShopBroad : MonoBehaviour {

    #region 商城
    private UILabel m_lblYuanBaoNum;
    private UILabel m_lblJiFenNum;
    private UILabel m_lblGoldNum;
    private UILabel m_lblPageNum;
    private UISprite m_sprRollNext;
    private UISprite m_sprRollUp;
    private UISprite m_sprYuanbao;
    private GameObject m_goDealPanel;
    private UILabel m_lblGoodsName;
    private UILabel m_lblGoodsPrice;
    private UILabel m_lblGoodsNum;
    private UILabel m_lblGoodsTotalMoney;
    private UISprite m_sprICON;
    private UISprite m_sprMoney;
    private UISprite m_sprJia;
    private UISprite m_sprJian;
    /// <summary>
    /// Goods shown in the purchase panel. ShowDealPanel sets it and Update and AddNum read it.
    /// Hiding the panel leaves it in place.
    /// </summary>
    public ShopGoods m_Goods;
    private long m_i64totalMoney = 0;
    public UIMeInput m_Input;
    /// <summary>
    /// Quantity to buy. Update caps it at 99 and at the per-player limit, and the currency cap can
    /// lower it further.
    /// </summary>
    public int m_iGoodsNum = 1;
    private Dictionary<int, List<DataShopGoods>> m_GoodsDictionary;
    //动态界面
    private List<UILabel> m_DongTaiList = new List<UILabel>();
    /// <summary>
    /// Ticker clock. ReSet restarts it, and UpdateDongTai starts a scroll cycle once it reports 6
    /// seconds.
    /// </summary>
    public ETimer m_Timer=new ETimer();
    private ETimer m_MoveTimer=new ETimer();
    private Dictionary<int, string> m_DongTaiData = new Dictionary<int, string>();
    private Vector3 m_pos=new Vector3(0,0,-1);
    /// <summary>
    /// Key in m_DongTaiData of the line shown in the top ticker label. Keys run from 1 to the
    /// table's row count.
    /// </summary>
    private int m_iCurDongTaiID=1;

    //根据标签改变的部分
    public static EMSHOPTAGTYPE s_eCurShopTag = EMSHOPTAGTYPE.SHOPTAG_NEW;
    private List<ShopGoods> m_ItemObjList = new List<ShopGoods>();
    private int m_iCurPageNum=1;
    private int m_iPageTotalNum=1;
    /// <summary>
    /// Page size. It matches the 3 x 2 grid of slots that InitValue builds.
    /// </summary>
    private int m_iItemNum = 6;//一次的子项数
    private Color m_Color = new Color(0.93f, 0.95f, 0.67f,1f);
    private Color m_ColorNotSee=new Color(1,1,1,0);
    private Color m_ColorCanSee=Color.white;
    private Color m_ColorGray = Color.gray;
    /// <summary>
    /// Unit price of the open goods, chosen by tag in Update. GetTotalMoney reads it, so it holds a
    /// current value only after Update has run with the panel open.
    /// </summary>
    private int mPrice;
    /// <summary>
    /// Background sprites assigned outside this code. InitValue indexes entries 0 to 5, so at least
    /// six are needed.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();
    private List<Tag> m_TagList = new List<Tag>();
    void Start()
    {
        ShopManager.Get().m_Broad = this;
        m_GoodsDictionary = ShopManager.Get().m_GoodsDictionary;
        GameUI.Get().m_GameList.Add(ShopManager.Get());
        this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", 21, SendMessageOptions.DontRequireReceiver);
        // InitValue must run before the guide registration below, because that reads m_TagList[1]
        // (the limited-time tab) and the item slots.
        InitValue();
        //新手
        NewComerGuideManager.Get().m_Dic[25].Add(12,m_TagList[1].m_Checkmark.transform.parent.gameObject);
        // GetItemObj falls back to the first slot when no slot currently holds this goods id.
        NewComerGuideManager.Get().m_Dic[25].Add(13,GetItemObj(2200035));
        ChangeMoney();
        RechargeManager.Get().AddRechargeAniObj(transform.FindChild("Button(chongzhi)"), true);
        ShopManager.Get().Show(true, ShopManager.Get().m_OpenTag);

       
    }
    void InitValue()
    {
        m_lblYuanBaoNum = transform.FindChild("Label(yuanbaoNum)").GetComponent<UILabel>();

        m_lblJiFenNum = transform.FindChild("Label(jifenNum)").GetComponent<UILabel>();

        m_lblGoldNum = transform.FindChild("Label(goldNum)").GetComponent<UILabel>();

        m_sprYuanbao = transform.FindChild("BG/Sprite (3_03)").GetComponent<UISprite>();

        m_goDealPanel=transform.FindChild("DealPanel").gameObject;

        m_lblGoodsName = transform.FindChild("DealPanel/Label(Name)").GetComponent<UILabel>();

        m_lblGoodsPrice = transform.FindChild("DealPanel/Label(price)").GetComponent<UILabel>();

        m_Input = transform.FindChild("DealPanel/Input/Background").GetComponent<UIMeInput>();

        m_lblGoodsNum = transform.FindChild("DealPanel/Input/Label").GetComponent<UILabel>();

        m_lblGoodsTotalMoney = transform.FindChild("DealPanel/Label(TotalMoney)").GetComponent<UILabel>();

        m_sprICON = transform.FindChild("DealPanel/Sprite(icon)").GetComponent<UISprite>();

        m_sprMoney = transform.FindChild("DealPanel/Sprite (yuanbao)").GetComponent<UISprite>();

        m_sprJia = transform.FindChild("DealPanel/Button(+)/Background").GetComponent<UISprite>();

        m_sprJian=transform.FindChild("DealPanel/Button(-)/Background").GetComponent<UISprite>();

        m_lblPageNum = transform.FindChild("Label(pageNum)").GetComponent<UILabel>();

        m_sprRollNext = transform.FindChild("Button(right)/gray").GetComponent<UISprite>();

        m_sprRollUp = transform.FindChild("Button(left)/gray").GetComponent<UISprite>();

        // Slots are added row 1 to 3, column 0 to 1, so list index i shows page entry i in
        // UpdateGoodsByTag.
        for (int i = 1; i < 4; i++)
        {
            for (int a = 0; a < 2;a++ )
            {
                ShopGoods item = transform.FindChild("Item/"+i+"/item"+a+"/Button").GetComponent<ShopGoods>();
                m_ItemObjList.Add(item);
            }
        }

        for (int i = 0; i < 2; i++)
        {
            // Two ticker labels are kept; UpdateDongTai stacks them 20 units apart.
            UILabel dongtailable = transform.Find("DongTai/Label(" + i + ")").GetComponent<UILabel>();
            if (dongtailable != null)
            {
                m_DongTaiList.Add(dongtailable);
            }
        }

        //公用的Atlas
        foreach (UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // Entries 0 and 3 get the first background colour and 1, 2, 4 and 5 get the second. The
        // loop paints 3 with the second colour, and the next line overrides it.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        for (int i = 1; i < 6; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
        m_PubList[3].color = GameUI.Get().m_BGColor1;

       

        //标签管理
        Tag tag;
        tag= new Tag();
        tag.type = (int)EMSHOPTAGTYPE.SHOPTAG_HOTSALE;
        tag.m_Checkmark = transform.FindChild("Tag/Checkbox(2hotsale)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/Checkbox(2hotsale)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);
        tag = new Tag();
        tag.type = (int)EMSHOPTAGTYPE.SHOPTAG_LIMTTIME;
        tag.m_Checkmark = transform.FindChild("Tag/Checkbox(4limittime)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/Checkbox(4limittime)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);
        tag = new Tag();
        tag.type = (int)EMSHOPTAGTYPE.SHOPTAG_YUANQI;
        tag.m_Checkmark = transform.FindChild("Tag/Checkbox(5yuanqi)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/Checkbox(5yuanqi)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);

        //动态商城
        Table shoptable = TableManager.Get().GetTableFrom("shopdongtai");
        string str=string.Empty;
        int count = shoptable.GetIniCount();
        for (int i = 1; i <= count; i++)
        {
            str = shoptable.GetIniData(i.ToString(), "content");
            m_DongTaiData.Add(i, str);
        }
        m_DongTaiList[0].text = m_DongTaiData[1];
        m_DongTaiList[1].text = m_DongTaiData[2];
    }
    void Update()
    {
        if (m_goDealPanel!=null && m_goDealPanel.active && m_Goods!=null)
        {
            string str = string.Empty;
            mPrice = s_eCurShopTag==EMSHOPTAGTYPE.SHOPTAG_DISCOUNT?m_Goods.m_iDisPrice:m_Goods.m_iPrice;
            
            // Keeps only the leading digits: typing "12a5" leaves "12", refreshes the label and
            // stops at the first non-digit.
            char[] strchar = m_Input.mText.ToCharArray();

            for(int i=0;i<strchar.Length;i++)
            {
                if (char.IsNumber(strchar[i]))
                {
                    str += strchar[i].ToString();
                }
                else
                {
                    m_Input.mText = str;
                    m_Input.UpdateLabel();
                    break;
                }
            }
            m_Input.mText = str;
            // An empty field counts as 1 and leaves Update early, so neither the total label nor
            // the ticker is updated this frame.
            if (str.Length==0)
            {
                m_iGoodsNum = 1;
                return;
            }
            m_iGoodsNum = System.Convert.ToInt32(str);
            if (m_iGoodsNum == 0)
            {
                m_iGoodsNum = 1;
            }
            // Caps apply in order: 99, then the per-player limit when it is at least 1, then the
            // balance of the tag's currency. Each cap recomputes the total.
            m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
            if(m_iGoodsNum>99)
            {
                m_iGoodsNum = 99;
                m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
            }
            if(m_Goods.m_PerLimit>=1&&m_iGoodsNum>m_Goods.m_PerLimit)
            {
                m_iGoodsNum = m_Goods.m_PerLimit;
                m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
            }
            // Currency cap example: price 30, balance 100, typed 5. The total of 150 exceeds 100,
            // so the quantity becomes 100 / 30 = 3 and the total 90.
            if(s_eCurShopTag==EMSHOPTAGTYPE.SHOPTAG_YUANQI)
            {
                if (m_i64totalMoney > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
                {
                    m_iGoodsNum = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi / mPrice;
                    m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
                }
            }
            else if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
            {
                if (m_i64totalMoney > GameMain.m_sGameMain.m_Me.GetJiFen())
                {
                    m_iGoodsNum = GameMain.m_sGameMain.m_Me.GetJiFen()/ mPrice;
                    m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
                }
            }
            else 
            {
                if (m_i64totalMoney > GameMain.m_sGameMain.m_Me.GetYuanBao())
                {
                    m_iGoodsNum = GameMain.m_sGameMain.m_Me.GetYuanBao() / mPrice;
                    m_i64totalMoney = GetTotalMoney(m_iGoodsNum);
                }
            }
            // The field is rewritten only when it differs, so the label is not refreshed every
            // frame.
            if(m_Input.mText!=m_iGoodsNum.ToString())
            {
                m_Input.mText = m_iGoodsNum.ToString();
                m_Input.UpdateLabel();
            }
            m_lblGoodsTotalMoney.text = m_i64totalMoney.ToString();
        }
        UpdateDongTai();
    }
    /// <summary>
    /// Escalating price: each extra unit costs m_iPriceAdd more than the one before, so the sum is
    /// n*price + add*n(n-1)/2. Example: price 10, add 2, n 3 gives 30 + 6*2/2 = 36, which is 10 +
    /// 12 + 14.
    /// </summary>
    private long GetTotalMoney(int num)
    {
        if (m_Goods.m_iPriceAdd != 0)
        {
            return mPrice * num + ((num - 1) * num) * m_Goods.m_iPriceAdd / 2;
        }
        return mPrice * num;
    }
    //重置界面
    public void ReSet()
    {
        // Hides the purchase panel, returns to ShopManager's opening tab and restarts the ticker
        // clock from zero.
        ShowDealPanel(false,null);
        ChangeTag(ShopManager.Get().m_OpenTag);
        m_Timer.Stop();
        m_Timer.Start();
    }
    //点击标签页面改变
    public void ChangeTag(EMSHOPTAGTYPE mType)
    {
        // Only the tab matching mType keeps visible checkmarks; every other tab is hidden with
        // alpha 0.
        foreach (Tag tag in m_TagList)
        {
            if (tag.type == (int)mType)
            {
                tag.m_Checkmark.alpha = 1;
                tag.m_Checkmark2.alpha = 1;
            }
            else
            {
                tag.m_Checkmark.alpha = 0;
                tag.m_Checkmark2.alpha = 0;
            }
        }

        // The yuanqi tab swaps the balance icon, in line with ChangeMoney, which shows the yuanqi
        // balance on that tab.
        if(mType==EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            m_sprYuanbao.spriteName = "shengyuyuanqi";
        }
        else
        {
            m_sprYuanbao.spriteName = "3_03";
        }
        m_sprYuanbao.MakePixelPerfect();

        s_eCurShopTag = mType;
        m_iCurPageNum = 1;
        // The page count is the ceiling of goods / 6, with at least one page: 13 goods give 13/6 =
        // 2 remainder 1, so 3 pages. m_GoodsDictionary must hold an entry for mType, or the
        // indexer throws.
        if(m_GoodsDictionary[(int)mType].Count==0)
        {
            m_iPageTotalNum = 1;
        }
        else
        {
            m_iPageTotalNum = m_GoodsDictionary[(int)mType].Count % m_iItemNum == 0 ? m_GoodsDictionary[(int)mType].Count / m_iItemNum : m_GoodsDictionary[(int)mType].Count / m_iItemNum + 1;
        }
        // Slots, arrows and balance are refreshed after the static tag and page are set, because
        // all three read them.
        UpdateGoodsByTag();
        CheckRollColor();
        ChangeMoney();
    }

    //玩家货币的变化
    public void ChangeMoney()
    {
        // The top label shows yuanqi on the yuanqi tab and yuanbao on every other tab. Points and
        // gold always show.
        if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            m_lblYuanBaoNum.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi.ToString();
        }
        else
        {
            m_lblYuanBaoNum.text = GameMain.m_sGameMain.m_Me.GetYuanBao().ToString();   
        }
        m_lblJiFenNum.text = GameMain.m_sGameMain.m_Me.GetJiFen().ToString();
        m_lblGoldNum.text = GameMain.m_sGameMain.m_Me.GetGold().ToString();
    }

    //翻页按钮
    public void Roll(int dir)
    {
        // 0 means the previous page and any other value the next page. Both are clamped to
        // 1..m_iPageTotalNum.
        if (dir == 0)
        {
            m_iCurPageNum = m_iCurPageNum > 1 ? m_iCurPageNum - 1 : 1;
        }
        else
        {
            m_iCurPageNum = m_iCurPageNum < m_iPageTotalNum ? m_iCurPageNum + 1 : m_iPageTotalNum;
        }
        UpdateGoodsByTag();
        CheckRollColor();
    }
    //得出Item对象
    private GameObject GetItemObj(int id)
    {
        // Returns the first slot holding the goods id, or the first slot when none matches.
        foreach(ShopGoods item in m_ItemObjList)
        {
            if(item.m_iGoodsId==id)
            {
                return item.gameObject;
            }
        }
        return m_ItemObjList[0].gameObject;
    }
    //翻页显示检测颜色
    private void CheckRollColor()
    {
        // At a bound the gray overlay becomes opaque and the arrow's collider is disabled. With a
        // single page both arrows are blocked.
        if (m_iCurPageNum == 1)
        {
            m_sprRollUp.color=new Color(0.56f,0.56f,0.56f,1);
            m_sprRollUp.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollUp.color = new Color(0.56f,0.56f,0.56f,0);
            m_sprRollUp.transform.parent.collider.enabled = true;
        }

        if(m_iCurPageNum==m_iPageTotalNum)
        {
            m_sprRollNext.color = new Color(0.56f, 0.56f, 0.56f, 1);
            m_sprRollNext.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollNext.color = new Color(0.56f, 0.56f, 0.56f, 0);
            m_sprRollNext.transform.parent.collider.enabled = true;
        }
    }
    //根据标签更新
    public void UpdateGoodsByTag()
    {
        // Offset of the first goods on this page. Example: 13 goods on page 3 give offset 12, so
        // slot 0 shows entry 12 and slots 1 to 5 are hidden.
        int count = (m_iCurPageNum - 1)*m_iItemNum;
        for (int i = 0; i < m_ItemObjList.Count;i++ )
        {
            if (i<m_GoodsDictionary[(int)s_eCurShopTag].Count-count)
            {
                m_ItemObjList[i].SetData(m_GoodsDictionary[(int)s_eCurShopTag][i+count]);
                ShowItem(m_ItemObjList[i], true);
            }
            else
            {
                ShowItem(m_ItemObjList[i], false);
            }
        }
        m_lblPageNum.text = m_iCurPageNum + "/" + m_iPageTotalNum;
    }
    //显示对应的Item
    private void ShowItem(ShopGoods goods, bool isShow)
    {
        // Toggles the slot's parent so the whole cell hides or shows.
        goods.transform.parent.gameObject.SetActiveRecursively(isShow);
        if(isShow)
        {
            // After SetData, the price fields the tag does not use are zeroed. The discount tab
            // keeps the old and discount prices; other tabs keep only the normal price.
            if(s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_DISCOUNT)
            {
                goods.m_iPrice = 0;
            }
            else
            {
                goods.m_iOldPrice=0;
                goods.m_iDisPrice=0;
            }
        }
    }
    public void ShowDealPanel(bool isShow,ShopGoods goods)
    {
        // Hiding skips every check and runs only the last two lines.
        if(isShow)
        {
            // Checks one unit against the tag's currency. On failure a message appears and the
            // panel stays closed.
            if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
            {
                if (goods != null && goods.m_iPrice > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
                {
                    ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10069), 0);
                    return;
                }
            }
            else if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
            {
                if (goods != null && goods.m_iPrice > GameMain.m_sGameMain.m_Me.GetJiFen())
                {
                    ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10070), 0);
                    return;
                }
            }
            else
            {
                if (goods != null && goods.m_iPrice > GameMain.m_sGameMain.m_Me.GetYuanBao())
                {
                    ScreenFlowWordMgr.Get().YuanBaoBuZu();
                    return;
                }
            }
            // A full bag blocks the purchase, except for goods of the real-server option type.
            if (BagBroad.SurplusItemBroad() == 0 && goods.m_Type != (int)ShopManager.EMSHOPOPTION.SHOPOPTION_REALSERVER)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20005), 0);
                return;
            }
            m_Goods = goods;
            m_lblGoodsName.text = "" + m_Goods.m_sName;
            if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_DISCOUNT)
            {
                m_lblGoodsPrice.text = m_Goods.m_iDisPrice.ToString();
            }
            else
            {
                m_lblGoodsPrice.text = m_Goods.m_iPrice.ToString();
            }
            if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
            {
                m_sprMoney.spriteName = "yuanqi";
            }
            else if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
            { 
                m_sprMoney.spriteName = "jifen";
            }
            else
            {
                m_sprMoney.spriteName = "yuanbao";
            }
            m_sprMoney.MakePixelPerfect();
            // Each opening starts at quantity 1, with the total equal to the shown price.
            m_Input.mText = "1";
            m_Input.UpdateLabel();
            m_lblGoodsTotalMoney.text = m_lblGoodsPrice.text;
            m_iGoodsNum = 1;
            // Goods whose m_Serverlimit is not -1 are fixed at one unit: the + and - buttons and
            // the input field are disabled.
            if(m_Goods.m_Serverlimit!=-1)
            {
                m_sprJia.transform.parent.collider.enabled = false;
                m_sprJia.color = m_ColorGray;
                m_sprJian.transform.parent.collider.enabled = false;
                m_sprJian.color = m_ColorGray;
                m_Input.collider.enabled = false;
            }
            else
            {
                m_sprJia.transform.parent.collider.enabled = true;
                m_sprJia.alpha = 1;
                m_sprJian.transform.parent.collider.enabled = true;
                m_sprJian.alpha = 1;
                m_Input.collider.enabled = true;
            }
        }
        // Blocks other UI input while the panel is open and releases it when the panel closes.
        ForbidOperate.Get().ForbidOtherOperate(m_goDealPanel, isShow, false);
        m_goDealPanel.SetActiveRecursively(isShow);
    }
    public void ReduceNum()
    {
        // Compares the stored quantity, not the field text, so it relies on Update having kept the
        // two in step.
        if (m_iGoodsNum <= 1)
            return;
        // An empty field is reset to 1 without decrementing.
        if(m_Input.mText==string.Empty)
        {
            m_Input.mText = "1";
            return;
        }
        m_iGoodsNum = System.Convert.ToInt32(m_Input.mText);
        m_iGoodsNum--;

        m_Input.mText = m_iGoodsNum.ToString();
        m_Input.UpdateLabel();
    }
    public void AddNum()
    {
        if (m_Input.mText == string.Empty)
        {
            m_Input.mText = "1";
            return;
        }
        m_iGoodsNum = System.Convert.ToInt32(m_Input.mText);
        m_iGoodsNum ++;
        // Checks only the flat price times quantity. Update applies GetTotalMoney and the caps on
        // the next frame.
        int price = s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_DISCOUNT ? m_Goods.m_iDisPrice : m_Goods.m_iPrice;
        long money = price * m_iGoodsNum;
        if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_YUANQI)
        {
            if (money > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
            {
                // If the next unit cannot be afforded, the increase is undone and the field is
                // left unchanged.
                m_iGoodsNum--;
                return;
            }
        }
        else if (s_eCurShopTag == EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP)
        {
            if (money > GameMain.m_sGameMain.m_Me.GetJiFen())
            {
                m_iGoodsNum--;
                return;
            }
        }
        else 
        {
            if (money > GameMain.m_sGameMain.m_Me.GetYuanBao())
            {
                m_iGoodsNum--;
                return;
            }
        }

        m_Input.mText = m_iGoodsNum.ToString();
        m_Input.UpdateLabel();
    }
    //更新动态商城
    private void UpdateDongTai()
    {
        // Once the 6-second clock reports that time has passed, the move timer restarts and a
        // scroll cycle begins.
        if (m_Timer.TimePass(6.0f))
        {
            m_MoveTimer.Stop();
            m_MoveTimer.Start();
        }
        // Each step lifts the top label by 2 and places each later label a further i*20 lower, so
        // with two labels the second sits 20 below the first. Scrolling runs from y 0 up to 18,
        // since 18 + 2 is not below 20.
        if (m_MoveTimer.TimePass(0.1f))
        {
            m_pos = m_DongTaiList[0].transform.localPosition;
            if (m_pos.y + 2f <(32-12))
            {
                m_pos.y = m_pos.y + 2f;
                for (int i = 0; i < m_DongTaiList.Count; i++)
                {
                    m_pos.y -= i * 20;
                    m_DongTaiList[i].transform.localPosition = m_pos;
                }
            }
            else
            {
                // At the end of a scroll the ticker advances one row, wrapping from the last row
                // back to 1.
                m_MoveTimer.Stop();
                if (m_iCurDongTaiID < m_DongTaiData.Count)
                {
                    m_iCurDongTaiID++;
                }
                else
                {
                    m_iCurDongTaiID = 1;
                }
                // On the last row the top label shows that row and the next label wraps to row 1.
                // Example with 5 rows: id 4 shows 4 and 5, id 5 shows 5 and 1, then id 1 shows 1
                // and 2.
                if (m_iCurDongTaiID == m_DongTaiData.Count)
                {
                    m_DongTaiList[0].text = m_DongTaiData[m_iCurDongTaiID];
                    int k = 1;
                    for (int i = 1; i < m_DongTaiList.Count; i++)
                    {
                        m_DongTaiList[i].text = m_DongTaiData[k];
                        k++;
                    }
                }
                else if (m_iCurDongTaiID < m_DongTaiData.Count)
                {
                    for (int i = 0; i < m_DongTaiList.Count; i++)
                    {
                        m_DongTaiList[i].text = m_DongTaiData[m_iCurDongTaiID + i];
                    }
                }
                // Labels return to their start positions, with the top label at y 0.
                m_pos = new Vector3(0,0,-1);
                for (int i = 0; i < m_DongTaiList.Count; i++)
                {
                    m_pos.y -= i * 20;
                    m_DongTaiList[i].transform.localPosition = m_pos;
                }
            }

        }
    }
    #endregion
}
