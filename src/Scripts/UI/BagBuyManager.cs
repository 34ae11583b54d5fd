/*
 * Runs a window for buying an item with yuanbao. On first use it builds a price table from the
 * credits shop table, keyed by item id. SetItemId picks the item; InitScene fills in its labels
 * and sets the amount back to 1. The m_ItemNum setter keeps the total-cost label up to date.
 * SendBuyGoodsMsg reads that total back, then either sends the purchase or shows a shortage
 * notice, and always closes the window.
 */
using UnityEngine;
using System.Collections;

public class BagBuyManager : UIBase
{
    private static BagBuyManager m_Instance = null;
    public BagBuyBroad m_BagBuyBroad;

    public int m_ItemId;
    /// <summary>
    /// For item ids in the two ranges checked in InitScene, this names an item whose count in the
    /// bag is shown in the tip.
    /// </summary>
    private int m_tempItemId; //用于道具升级的时候需要被消耗掉的那个道具，比如：初级置灵草
    private int m_itemNum;

    Hashtable m_ItemCostDatas;

    public UILabel m_ItemNameLabel;
    public UILabel m_ItemNumLabel;
    public UILabel m_CostGoldLabel;
    public UILabel m_TipLabel;

    public int m_ItemNum
    {
        set
        {
            // Zero and negative amounts are ignored, so the amount can't drop below 1.
            if (value <= 0)
            {
                return;
            }
            m_itemNum = value;
            m_ItemNumLabel.text = m_itemNum.ToString();

            // The price comes from the table built in InitTableData. With a price of 20 and an
            // amount of 3, the cost label shows 60.
            int price = (m_ItemCostDatas[m_ItemId] as ItemBuyData).m_Price;
            m_CostGoldLabel.text = (price * m_itemNum).ToString();
        }
        get
        {
            return m_itemNum;
        }
    }

    public static BagBuyManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new BagBuyManager();

            // Init runs here when the instance is created, so m_Name and m_SrcName are set before
            // any Show call.
            m_Instance.Init();
        }
        return m_Instance;
    }
    public override void Init()
    {
        m_Name = "BagBuyManager";
        m_SrcName = "BagBuyBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            // The price table is built before the first load so the amount setter can look up
            // prices.
            InitTableData();

            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_BagBuyBroad != null)
        {
            if (isShow)
            {
                InitScene();
            }
            m_BagBuyBroad.gameObject.SetActiveRecursively(isShow);
        }
    }

    void InitTableData()
    {
        Table t = TableManager.Get().GetTableFrom("credits_shop");
        m_ItemCostDatas = new Hashtable();
        int count = t.GetIniCount();
        ItemBuyData iData;
        for (int i = 0; i < count; i++)
        {
            // Only rows whose moneyType is "1" are kept, so only those items get a price.
            if (t.GetIniData(i.ToString(), "moneyType").Equals("1"))//元宝
            {
                iData = new ItemBuyData();
                iData.m_Index = i;
                iData.m_ItemId = System.Convert.ToInt32(t.GetIniData(i.ToString(), "id"));
                // A discount of "0" means the plain money price is used; any other discount value
                // becomes the price. Money 100 with discount 80 gives 80, and with discount 0
                // gives 100.
                iData.m_Price = System.Convert.ToInt32(t.GetIniData(i.ToString(), "discount").Equals("0") ? t.GetIniData(i.ToString(), "money") : t.GetIniData(i.ToString(), "discount"));
                // Hashtable.Add throws if two kept rows share the same item id.
                m_ItemCostDatas.Add(iData.m_ItemId, iData);
            }
        }
    }

    public void SetItemId(int itemID,long tempId=0)
    {
            this.m_ItemId = itemID;
            this.m_tempItemId = (int)tempId;//把设置传过来的相关数据的道具id赋值给变量

    }
    public void InitScene()
    {
        Item itemAtt = Item.GetItem(m_ItemId, 0);
        m_ItemNameLabel.text = string.Format(GameUI.Get().GetDicText(20035), itemAtt.attribute_normal.name);
        m_ItemNum = 1;
        // Only items in these two id ranges get the extra tip showing how many of m_tempItemId are
        // in the bag.
        if ((m_ItemId >= 2520011 && m_ItemId <= 2520015) || (m_ItemId >= 2520021 && m_ItemId <= 2520025))
        {
            int num = BagManager.Get().GetTypeItemCountInBag(m_tempItemId);
            Item itemTemp = Item.GetItem(m_tempItemId, 0);
            m_TipLabel.text = string.Format(GameUI.Get().GetDicText(20036), itemTemp.attribute_normal.name, num);
        }
    }

    public void SendBuyGoodsMsg()
    {
        // The total is read back from the cost label, so it matches what the player was shown.
        long nMoney = System.Convert.ToInt32(m_CostGoldLabel.text);
        if (nMoney > GameMain.m_sGameMain.m_Me.GetYuanBao())//元宝
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else
        {
            ItemBuyData data = m_ItemCostDatas[m_ItemId] as ItemBuyData;
            SendBuyShopGoodsMsg msg = new SendBuyShopGoodsMsg();
            msg.m_Index = data.m_Index;
            msg.m_iGoodsId = m_ItemId;
            msg.m_iNum = m_itemNum;
            msg.Send();
        }
        Show(false);
    }

    class ItemBuyData
    {
        public int m_Index;
        public int m_Price;
        public int m_ItemId;
    }
}
