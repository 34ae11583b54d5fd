/*
 * Shows the next unclaimed recharge reward out of six tiers, four tied to VIP thresholds and two
 * to total-pay thresholds. Awake caches child widgets and loads the vip and total_pay tables.
 * Start builds each tier's sprite names, description and money threshold. Reset picks the tier,
 * and Set draws its sprites, model, reward items and either the recharge or the claim button.
 * mType remembers the shown tier so LingQuJiangLi opens the matching page.
 */
using UnityEngine;
using System.Collections.Generic;

public class HaoLiSongBuTingBoard : MonoBehaviour {

    UILabel m_lblMoneyCnt;

    UILabel m_lblDes;
    UILabel m_lblButtom;

    UISprite m_sprV_1;
    UISprite m_sprV_2;
    UISprite m_sprV_3;
    UISprite m_sprV_4;


    UISprite m_sprAwardToWhich;
    UISprite m_sprV2_ModelPic;
    UISprite m_sprV4_Extra;
    

    GameObject m_go38_567;

    GameObject m_goLiJiChongZhi;
    GameObject m_goLingQuJiangLi;

    /// <summary>
    /// Tier index from 0 to 5 last drawn by Set; LingQuJiangLi reads it.
    /// </summary>
    int mType;
    

    /// <summary>
    /// Four reward slots, taken from Award/item0 to item3 in InitValue.
    /// </summary>
    List<BagItemBroad> m_AwardList = new List<BagItemBroad>();
    /// <summary>
    /// One threshold per tier, indexed like m_list and the sort argument of Set.
    /// </summary>
    List<int> m_Moneylist = new List<int>();
    /// <summary>
    /// Per tier, entries 0 to 3 are sprite names built in Start and entry 4 is the description; Set
    /// reads entries 1, 2 and 4.
    /// </summary>
    Dictionary<int, List<string>> m_list = new Dictionary<int, List<string>>();


    public List<UISprite> m_PubList = new List<UISprite>();


    Table m_ItemTable;
    Table m_VipTable;
    Table m_TotalPayTable;

    UITexture m_Model;

    int n;


    void Awake()
    {
        // InitValue must run first because the label calls below use the fields it fills; the
        // tables loaded here are read later in Start and SetAward.
        InitValue();
        GameObject AwardRoot = transform.FindChild("Award").gameObject;
        AwardRoot.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        AwardRoot.BroadcastMessage("SetLabelSize", 23, SendMessageOptions.DontRequireReceiver);

        m_lblDes.SetLabel(GameUI.Get().m_MyFont, 1 * (-3));
        m_lblButtom.SetLabel(GameUI.Get().m_MyFont, 1 * (- 3));

        m_VipTable = TableManager.Get().GetTableFrom("vip");
        m_TotalPayTable = TableManager.Get().GetTableFrom("total_pay");

    }

    // Use this for initialization
    void Start()
    {

        HaoLiSongBuTingManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(HaoLiSongBuTingManager.Get());


        // m_list is filled only here, so calling Set or Reset before Start would fail on the
        // missing tier keys.
        m_list.Add(0,new List<string>());
        m_list.Add(1,new List<string>());
        m_list.Add(2,new List<string>());
        m_list.Add(3,new List<string>());
        m_list.Add(4,new List<string>());
        m_list.Add(5, new List<string>());

        // The loop runs i = 1 to 4, so tier 0 gets v1_1 to v1_4 at indexes 0 to 3.
        for (int i = 1; i < 5;i++)
        {
            
            m_list[0].Add("v1_"+i);
            m_list[1].Add("38_"+i);
            m_list[2].Add("v2_"+i);
            m_list[3].Add("v3_"+i);
            m_list[4].Add("v4_"+i);
            m_list[5].Add("588_"+i);

        }

        m_list[0].Add(GameUI.Get().GetDicText(25023));
        m_list[1].Add(GameUI.Get().GetDicText(25024));
        m_list[2].Add(string.Empty);
        m_list[3].Add(GameUI.Get().GetDicText(25025));
        m_list[4].Add(GameUI.Get().GetDicText(25026)); 
        m_list[5].Add(GameUI.Get().GetDicText(25027));

        // Adds the selection effect to child 5 of 38_567 and to each reward slot.
        SelectAnimation.Get().CreateSelcetObj(m_go38_567.transform.FindChild("5"));
        foreach(BagItemBroad item in m_AwardList)
        {
            SelectAnimation.Get().CreateSelcetObj(item.gameObject.transform);
        }
        

        // Rows 1 to 4 of the vip table give the reqPay values for tiers 0, 2, 3 and 4; rows 1 and
        // 4 of total_pay give the pay values for tiers 1 and 5.
        int vip10 = System.Convert.ToInt32(m_VipTable.GetIniData("1", "reqPay"));
        int vip14 = System.Convert.ToInt32(m_VipTable.GetIniData("2", "reqPay"));
        int vip17 = System.Convert.ToInt32(m_VipTable.GetIniData("3", "reqPay"));
        int vip20 = System.Convert.ToInt32(m_VipTable.GetIniData("4", "reqPay"));
        int total98 = System.Convert.ToInt32(m_TotalPayTable.GetIniData("1", "pay"));
        int total588 = System.Convert.ToInt32(m_TotalPayTable.GetIniData("4", "pay"));
       
        // VIP thresholds are divided by 10, as is the player's recharge total in Reset; total-pay
        // values are added as read. Integer division truncates, so a reqPay of 1005 becomes 100.
        m_Moneylist.Add(vip10 / 10);
        m_Moneylist.Add(total98);
        m_Moneylist.Add(vip14 / 10);
        m_Moneylist.Add(vip17 / 10);
        m_Moneylist.Add(vip20 / 10);
        m_Moneylist.Add(total588);


        RechargeManager.Get().AddRechargeAniObj(m_goLiJiChongZhi.transform, true);

        HaoLiSongBuTingManager.Get().Show(true);
    }

    void InitValue()
    {
        m_lblMoneyCnt               = transform.FindChild("Label(moneycnt)").GetComponent<UILabel>();
        m_sprV_1                    = transform.FindChild("Sprite (v1_1)").GetComponent<UISprite>();
        m_sprV_2                    = transform.FindChild("Sprite (v1_2)").GetComponent<UISprite>();
        m_sprV_3                    = transform.FindChild("Sprite (v1_3)").GetComponent<UISprite>();
        m_sprV_4                    = transform.FindChild("Sprite (v1_4)").GetComponent<UISprite>();
        m_go38_567                  = transform.FindChild("38_567").gameObject;
        m_goLiJiChongZhi            = transform.FindChild("chongzhi/Button(chongzhi)").gameObject;
        m_goLingQuJiangLi           = transform.FindChild("Button(liangqujiangli)").gameObject;
        m_Model                     = transform.FindChild("Model").GetComponent<UITexture>();
        m_sprAwardToWhich           = transform.FindChild("tishi/Sprite (leichong)").GetComponent<UISprite>();
        m_sprV2_ModelPic            = transform.FindChild("Sprite (v2_Model)").GetComponent<UISprite>();
        m_lblDes                    = transform.FindChild("Label(des)").GetComponent<UILabel>();
        m_sprV4_Extra               = transform.FindChild("Sprite (v4_Extra)").GetComponent<UISprite>();
        m_lblButtom                 = transform.FindChild("Label(buttom)").GetComponent<UILabel>();

        // This runs from Awake, so m_PubList must already be assigned on the component.
        foreach (UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
        }

        // Expects children Award/item0 to item3, each with a BagItemBroad.
        for(int i = 0; i < 4;i++)
        {
            BagItemBroad item =transform.FindChild("Award/item" + i).GetComponent<BagItemBroad>();
            m_AwardList.Add(item);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Divides the player's recharge total by 10, then walks the tiers in order and draws the first
    /// one IsHeShi accepts, showing the remaining amount clamped at zero. For example, a total of
    /// 555 gives 55: against a threshold of 100 the label shows 45, and against 30 it shows 0 and
    /// Set offers the claim button. If no tier qualifies, the last tier is drawn and the amount
    /// label keeps its previous text.
    /// </summary>
    public void Reset()
    {
        int curVip65 = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / 10;

        for (int i = 0; i < m_Moneylist.Count;i++)
        {

            //未达到的领取
            if(IsHeShi(i,curVip65,m_Moneylist[i]))
            {
                Set(i,curVip65,m_Moneylist[i]);

                int need = m_Moneylist[i] - curVip65;
                m_lblMoneyCnt.text = Mathf.Max(0,need) + string.Empty;
                return;
            }
        }

        Set(m_Moneylist.Count-1, curVip65, m_Moneylist[m_Moneylist.Count - 1]);
    }


    /// <summary>
    /// The returned value comes only from IsGetAward: true while tier i's award is unclaimed, false
    /// once it is claimed.
    /// </summary>
    public static bool IsHeShi(int i,int curCnt,int Need)
    {
        bool isHeShi = false;
        if(curCnt < Need)
        {
            isHeShi = true;
        }
        if(IsGetAward(i))
        {
            isHeShi = false;
        }
        else
        {
            isHeShi = true;
        }

        return isHeShi;
    }

    /// <summary>
    /// Tiers 1 and 5 read the total-pay flag and the others read the VIP flag. The tier selects bit
    /// maxmask - 1: tiers 0 and 1 use bit 0, tier 2 bit 1, tier 3 bit 2, and tiers 4 and 5 bit 3.
    /// For example, tier 3 with a flag of 5 (binary 101) tests mask 4 and returns true. Any type
    /// outside 0 to 5 keeps maxmask 1 and tests bit 0.
    /// </summary>
    static public bool IsGetAward(int type)
    {
        int Flag = 0;
        int maxmask = 1;
        if (type == 1 || type == 5)
        {
            Flag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
        }
        else
        {
            Flag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
        }

        switch (type)
        {
            case 0: maxmask = 1; break;
            case 1: maxmask = 1; break;
            case 2: maxmask = 2; break;

            case 3: maxmask = 3; break;

            case 4: maxmask = 4; break;
            case 5: maxmask = 4; break;
        }

        int ret = Flag & (1 << (maxmask - 1));

        if (ret > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Draws tier sort: sprites and description from m_list, reward items through SetAward, a model
    /// texture for itemId, and the VIP or total-pay hint.
    /// </summary>
    void Set(int sort, int cur,int need)
    {
        mType = sort;

        m_sprV_2.spriteName = m_list[sort][1];
        m_sprV_2.MakePixelPerfect();

        m_sprV_3.spriteName = m_list[sort][2];
        m_sprV_3.MakePixelPerfect();

        m_lblDes.text       = m_list[sort][4];

        m_go38_567.transform.localScale = Vector3.zero;
        // Tier 2 keeps the default id, but its model is hidden below and a sprite is shown
        // instead.
        int itemId = 710037;
        switch (sort)
        {

            case 0: itemId = 710037; SetAward(0,1); break;
            case 1: itemId = 10001007; SetAward(1, 1); break;
            case 2: SetAward(0, 2); break;
            case 3: itemId = 710065; SetAward(0, 3); break;
            case 4: itemId = 2210002; SetAward(0, 4); break;
            case 5: itemId = 710012; SetAward(1, 4); break;
        }

        // Tiers 1 and 5 are total-pay tiers; all others are VIP tiers.
        if (sort == 1 || sort == 5)
        {
            m_sprAwardToWhich.spriteName = "leichong";
            m_lblButtom.text             = GameUI.Get().GetDicText(10347);
        }
        else 
        { 
            m_sprAwardToWhich.spriteName = "vip";
            m_lblButtom.text             = GameUI.Get().GetDicText(10346);
        }
        
        m_sprAwardToWhich.MakePixelPerfect();

        if (sort == 2)
        {
            m_sprV2_ModelPic.alpha = 1f;
            m_Model.gameObject.active = false;
        }
        else
        {
            m_Model.gameObject.active = true;
            m_sprV2_ModelPic.alpha = 0f;
            
            UICharacterManager.Get().setRatio(m_Model.transform.localScale.x, m_Model.transform.localScale.y, 1.2f);
            m_Model.material = UICharacterManager.Get().getGeneralByIDForWenGuo(itemId);
        }

        if (sort == 4)
        {
            m_sprV4_Extra.alpha = 1f;
        }
        else
        {
            m_sprV4_Extra.alpha = 0f;
        }

        // The claim button appears only when the award is unclaimed and cur has reached need;
        // otherwise the recharge button's parent is shown. Scaling to zero hides each button
        // without deactivating it.
        if (IsGetAward(sort) == false && cur >= need)
        {
            m_goLiJiChongZhi.transform.parent.localScale = Vector3.zero;
            m_goLingQuJiangLi.transform.localScale = Vector3.one;
        }
        else
        {
            m_goLiJiChongZhi.transform.parent.localScale = Vector3.one;
            m_goLingQuJiangLi.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Type 0 reads onceItem1 to onceItem4 from vip row val; any other type reads item1 to item4
    /// from total_pay row val. Each cell is "id;count", and an empty cell or "0" hides that slot,
    /// so a row with only item1 and item2 set shows slots 0 and 1.
    /// </summary>
    void SetAward(int type,int val)
    {
        if (type == 0)
        {
            for (int i = 1; i <= 4; i++)
            {
                string temSetAwardString = m_VipTable.GetIniData(val.ToString(), "onceItem" + i);
                if (temSetAwardString != string.Empty && temSetAwardString != "0")
                {
                    string[] temSet = temSetAwardString.Split(';');
                    int temp = System.Convert.ToInt32(temSet[0]);
                    int temCount = System.Convert.ToInt32(temSet[1]);
                    Item itemTem = Item.GetItem(temp, 0);
                    // The count from the cell replaces the item's own count before display.
                    itemTem.attribute_normal.count = temCount;
                    m_AwardList[i - 1].Refresh(itemTem);
                    m_AwardList[i - 1].transform.localScale = Vector3.one;
                }
                else
                {
                    m_AwardList[i - 1].transform.localScale = Vector3.zero;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 4; i++)
            {
                string temSetAwardString = m_TotalPayTable.GetIniData(val.ToString(), "item" + i);
                if (temSetAwardString != string.Empty && temSetAwardString != "0")
                {
                    string[] temSet = temSetAwardString.Split(';');
                    int temp = System.Convert.ToInt32(temSet[0]);
                    int temCount = System.Convert.ToInt32(temSet[1]);
                    Item itemTem = Item.GetItem(temp, 0);
                    itemTem.attribute_normal.count = temCount;
                    m_AwardList[i - 1].Refresh(itemTem);
                    m_AwardList[i - 1].transform.localScale = Vector3.one;
                }
                else
                {
                    m_AwardList[i - 1].transform.localScale = Vector3.zero;
                }
            }
        }
    }

    private void Close()
    {
        HaoLiSongBuTingManager.Get().Show(false);
    }

    private void ChaKanVip()
    {
        VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
    }

    void LiJiChongZhi()
    {
        RechargeManager.Get().Show(true);
    }

    /// <summary>
    /// Maps mType to a page number the same way IsGetAward maps it to a bit, so tiers 0 and 1 both
    /// give 1 and tiers 4 and 5 both give 4. It then opens the total-pay page for tiers 1 and 5 and
    /// the VIP page otherwise.
    /// </summary>
    void LingQuJiangLi()
    {
        int flag = 1;
        switch (mType)
        {
            case 0: flag = 1; break;
            case 1: flag = 1; break;
            case 2: flag = 2; break;

            case 3: flag = 3; break;

            case 4: flag = 4; break;

            case 5: flag = 4; break;
        }
        if (mType == 5 || mType == 1)
        {

            VipAndLeiChongBoardManager.Get().ShowPage(VipAndLeiChongBoardManager.ECurOpenTab.LEICHONG, flag);
        }
        else
        {
            VipAndLeiChongBoardManager.Get().ShowPage(VipAndLeiChongBoardManager.ECurOpenTab.VIP, flag);
        }
    }

    private void FreeSkill()
    {
        UICharacterManager.Get().playGeneralEffect();
    }
}
