/*
 * Shows the item tooltip board and handles the actions offered on it. Awake registers the board
 * with ToolTipManager and hides it. ShowTooltip fills the labels and button states for one item
 * and stores the slot it was opened from in m_bibFrom, which every later action handler reads, so
 * it has to run before them. Selling takes two steps: ShowSellTip swaps the content panel for the
 * sell panel and sets m_ItemSellNum, ChangeSellNum moves that number within 1..count, and Sell
 * checks it again before passing it on. Most handlers close the tooltip through ToolTipManager
 * after acting or when the slot is empty.
 */
using System;
using UnityEngine;

public class TooltipBroad : MonoBehaviour
{
    /// <summary>
    /// Multiplied by a fixed factor in ShowTooltip to give the icon share of a width estimate.
    /// </summary>
    private int m_IconSpriteScale = 0x42;
    public UILabel m_itemNameLabel;
    public UISlicedSprite s1;
    public GameObject m_uissItem;
    public UILabel m_isEQUedLabel;
    public UILabel m_NGUILabel;
    public BagItemBroad m_bib;
    /// <summary>
    /// Action buttons: m_uibm1 is use, m_uibm2 swaps its sprite between storing and carrying,
    /// m_uibm3 is sell; the two StoreTip objects are shown only for shop tooltips.
    /// </summary>
    public GameObject m_uibm1, m_uibm2, m_uibm3, m_StoreTipBuy, m_StoreTipRecharge;
    /// <summary>
    /// Invoked like a delegate by the ShopTipBuy handler, and only when it is set.
    /// </summary>
    public ShopTipBuy m_ShopTipBuy;
    /// <summary>
    /// Slot the tooltip was opened from, assigned on each ShowTooltip call and read by Sell,
    /// ShowSellTip, Cunru, Use and ChangeSellNum.
    /// </summary>
    public BagItemBroad m_bibFrom;
    public GameObject m_ContentTipPanel;
    public GameObject m_SellTipPanel;
    public UILabel m_SellSceneItemNameLabel;
    public UILabel m_ItemSellNumLabel;
    public UILabel m_ItemSellGoldLabel;
    /// <summary>
    /// Quantity picked in the sell panel: ShowSellTip sets it to the whole stack, and ChangeSellNum
    /// keeps it between 1 and the stack count.
    /// </summary>
    private int m_ItemSellNum;
    /// <summary>
    /// Enabled buttons are tinted white and disabled ones gray.
    /// </summary>
    private Color m_White;
    private Color m_Gray;

    private void Awake()
    {
        this.m_White = Color.white;
        this.m_Gray = Color.gray;
        // The manager shows and hides the board through this reference, so it is set before the
        // first Show call below.
        ToolTipManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(ToolTipManager.Get());
        GameUI.Get().SetPublicBg(this.m_SellTipPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(this.m_ContentTipPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        Transform transform = base.transform.FindChild("TipPanel/Image Button(use)");
        // Registers the use button under key 14, entry 4 of the newcomer guide lookup so the guide
        // can find it.
        NewComerGuideManager.Get().m_Dic[14].Add(4, transform.gameObject);
        // The board starts hidden until ShowTooltip is called.
        ToolTipManager.Get().Show(false);
    }

    /// <summary>
    /// Opens the tooltip for item next to WHERE and returns this board's GameObject; isRight and
    /// broadtype decide whether the equipped label is written, and isShopTip shows the buy and
    /// recharge controls.
    /// </summary>
    public GameObject ShowTooltip(Item item, bool isRight, GameObject WHERE, eBroadType broadtype = 0, bool isTop = false, bool isShopTip = false)
    {
        ToolTipManager.Get().Show(true);
        UIAtlas uIAtlas = null;
        if (item != null)
        {
            uIAtlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
        }
        this.m_uissItem.name = "item_s";
        this.m_bib.Refresh(item);
        // WHERE may carry no BagItemBroad; the null check further down then hides all three action
        // buttons.
        this.m_bibFrom = WHERE.GetComponent<BagItemBroad>();
        this.m_itemNameLabel.name = "name";
        this.m_itemNameLabel.font = GameUI.Get().m_MyFont;
        int num = 0x24;
        string qualityColor = Item.GetQualityColor(item.attribute_normal.itemQuality);
        this.m_itemNameLabel.supportEncoding = true;
        // The quality colour code goes in front of the name, and supportEncoding lets the label
        // read it.
        this.m_itemNameLabel.text = qualityColor + item.attribute_normal.name;
        if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            // Equipment with an enhancement level above 0 gets it appended, so level 3 gives "name
            // + 3".
            if (item.attribute_equ.intensifyLevel > 0)
            {
                UILabel itemNameLabel = this.m_itemNameLabel;
                itemNameLabel.text = itemNameLabel.text + " + " + item.attribute_equ.intensifyLevel;
            }
        }
        // The equipped text is written for the equip board, or for equipment shown on the left
        // side.
        if ((broadtype == eBroadType.WHERE_EQUIP) || ((item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU) && !isRight))
        {
            this.m_isEQUedLabel.name = "name";
            this.m_isEQUedLabel.supportEncoding = true;
            this.m_isEQUedLabel.text = GameUI.Get().GetDicText(10303);
            this.m_isEQUedLabel.font = GameUI.Get().m_MyFont;
        }
        // The attribute label is reused if the panel already has one and created only the first
        // time, so repeated tooltips do not stack extra labels.
        if (this.m_ContentTipPanel.transform.FindChild("shuxingLabel"))
        {
            this.m_NGUILabel = this.m_ContentTipPanel.transform.FindChild("shuxingLabel").GetComponent<UILabel>();
        }
        else
        {
            this.m_NGUILabel = NGUITools.AddWidget<UILabel>(this.m_ContentTipPanel);
            this.m_NGUILabel.name = "shuxingLabel";
        }
        this.m_NGUILabel.font = GameUI.Get().m_MyFont;
        this.m_NGUILabel.supportEncoding = true;
        this.m_NGUILabel.text = string.Empty;
        Item.addEquMessageToLabel(this.m_NGUILabel, item, broadtype, false);
        this.m_NGUILabel.gameObject.transform.localScale = GameUI.Get().m_DefaultFontScale;
        // Width estimate: icon scale times the factor plus the wider of the name and equipped
        // labels, scaled by font size.
        float num2 = (this.m_IconSpriteScale * num) + ((this.m_itemNameLabel.relativeSize.x <= (!(this.m_isEQUedLabel == null) ? this.m_isEQUedLabel.relativeSize.x : 0f)) ? ((float) this.m_isEQUedLabel.relativeSize.x) : ((float) this.m_itemNameLabel.relativeSize.x)) * this.m_NGUILabel.font.size;
        float num3 = this.m_NGUILabel.relativeSize.x * this.m_NGUILabel.font.size;
        this.m_NGUILabel.depth = 10;
        UILabel component = null;
        // The price label follows the same reuse-or-create rule under its own child name.
        if (this.m_ContentTipPanel.transform.FindChild("shuxingLabel_Price"))
        {
            component = this.m_ContentTipPanel.transform.FindChild("shuxingLabel_Price").GetComponent<UILabel>();
        }
        else
        {
            component = NGUITools.AddWidget<UILabel>(this.m_ContentTipPanel);
            component.name = "shuxingLabel_Price";
        }
        component.font = GameUI.Get().m_MyFont;
        component.supportEncoding = true;
        component.pivot = UIWidget.Pivot.BottomLeft;
        // A zero price leaves the label empty instead of showing a price of 0.
        if (item.attribute_normal.price == 0f)
        {
            component.text = string.Empty;
        }
        else
        {
            component.text = qualityColor + string.Format(GameUI.Get().GetDicText(20025), item.attribute_normal.price.ToString());
        }
        component.gameObject.transform.localScale = GameUI.Get().m_DefaultFontScale;
        // The sell panel is collapsed with a zero scale rather than deactivated; ShowSellTip sets
        // it back to one.
        this.m_SellTipPanel.transform.localScale = Vector3.zero;
        // Use and sell buttons are set up only for normal items from a bag slot; in every other
        // case all three buttons are turned off.
        if ((this.m_bibFrom != null) && (this.m_bibFrom.itemType == eITEMTYPE.ITEM_NORMAL))
        {
            if (item.attribute_normal.canBagUse)
            {
                this.m_uibm1.collider.enabled = true;
                this.m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UISprite>().color = this.m_White;
                this.m_uibm1.transform.FindChild("Background").GetComponent<UISprite>().color = this.m_White;
            }
            else
            {
                this.m_uibm1.collider.enabled = false;
                this.m_uibm1.transform.FindChild("Sprite (shiyong)").GetComponent<UISprite>().color = this.m_Gray;
                this.m_uibm1.transform.FindChild("Background").GetComponent<UISprite>().color = this.m_Gray;
            }
            if (item.attribute_normal.canSell)
            {
                this.m_uibm3.collider.enabled = true;
                this.m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UISprite>().color = this.m_White;
                this.m_uibm3.transform.FindChild("Background").GetComponent<UISprite>().color = this.m_White;
            }
            else
            {
                this.m_uibm3.collider.enabled = false;
                this.m_uibm3.transform.FindChild("Sprite (chushou)").GetComponent<UISprite>().color = this.m_Gray;
                this.m_uibm3.transform.FindChild("Background").GetComponent<UISprite>().color = this.m_Gray;
            }
            // For any other board type the sprite name is left as it was.
            if (this.m_bibFrom.m_broadType == eBroadType.WHERE_STORE)
            {
                this.m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UISprite>().spriteName = "cunrubeibao";
            }
            else if (this.m_bibFrom.m_broadType == eBroadType.WHERE_CARRY)
            {
                this.m_uibm2.transform.FindChild("Sprite (cunrucangku)").GetComponent<UISprite>().spriteName = "cunrucangku";
            }
        }
        else
        {
            this.m_uibm1.SetActiveRecursively(false);
            this.m_uibm2.SetActiveRecursively(false);
            this.m_uibm3.SetActiveRecursively(false);
        }
        if (isShopTip)
        {
            // The recharge animation object is added only if the recharge tip has none yet, so
            // reopening the shop tooltip adds no copies.
            if (this.m_StoreTipRecharge.transform.FindChild("RechargeAniObj") == null)
            {
                RechargeManager.Get().AddRechargeAniObj(this.m_StoreTipRecharge.transform, true);
            }
            this.m_StoreTipBuy.SetActiveRecursively(true);
            this.m_StoreTipRecharge.SetActiveRecursively(true);
        }
        else
        {
            this.m_StoreTipBuy.SetActiveRecursively(false);
            this.m_StoreTipRecharge.SetActiveRecursively(false);
        }
        return base.gameObject;
    }

    /// <summary>
    /// Checks run in order: empty slot, count below 1, then count above the stack; only when all
    /// pass does the tooltip close and the slot sell m_ItemSellNum.
    /// </summary>
    private void Sell()
    {
        if (this.m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
        }
        else if (this.m_ItemSellNum < 1)
        {
            ScreenFlowWordMgr.Get().Add(20027);
        }
        else if (this.m_ItemSellNum > this.m_bibFrom.m_Item.attribute_normal.count)
        {
            ScreenFlowWordMgr.Get().Add(20028);
        }
        else
        {
            ToolTipManager.Get().Show(false);
            this.m_bibFrom.sellItem(this.m_ItemSellNum);
        }
    }

    /// <summary>
    /// Sends the font and size 25 to every label under the sell panel, then shows the full stack;
    /// price 5 with count 3 gives 15 gold.
    /// </summary>
    private void ShowSellTip()
    {
        if (this.m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
        }
        else
        {
            this.m_SellTipPanel.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
            this.m_SellTipPanel.BroadcastMessage("SetLabelSize", 0x19, SendMessageOptions.DontRequireReceiver);
            this.m_SellSceneItemNameLabel.text = Item.GetQualityColor(this.m_bibFrom.m_Item.attribute_normal.itemQuality) + this.m_bibFrom.m_Item.attribute_normal.name;
            this.m_ItemSellNum = this.m_bibFrom.m_Item.attribute_normal.count;
            this.m_ItemSellNumLabel.text = this.m_ItemSellNum.ToString();
            // The price is cast to long before multiplying, so the total is worked out in 64 bits.
            this.m_ItemSellGoldLabel.text = (((long) this.m_bibFrom.m_Item.attribute_normal.price * this.m_ItemSellNum)).ToString();
            this.m_SellTipPanel.transform.localScale = Vector3.one;
            // The content panel is turned off while the sell panel takes its place.
            this.m_ContentTipPanel.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Stores the slot's item through cunru, closing the tooltip first; an empty slot gives a
    /// message instead.
    /// </summary>
    private void Cunru()
    {
        if (this.m_bibFrom.m_Item == null)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            ToolTipManager.Get().Show(false);
        }
        else
        {
            ToolTipManager.Get().Show(false);
            this.m_bibFrom.cunru();
        }
    }

    /// <summary>
    /// With an empty source slot only two item ranges act, and they open the bag purchase window;
    /// otherwise usage limits are checked before shiyong runs.
    /// </summary>
    private void Use()
    {
        if (this.m_bibFrom.m_Item == null)
        {
            // For 2520011..2520015 the second-to-last digit becomes '2', so 2520013 is paired with
            // 2520023 in SetItemId.
            if ((this.m_bib.m_Item.attribute_normal.itemNumber >= 2520011L) && (this.m_bib.m_Item.attribute_normal.itemNumber <= 2520015L))
            {
                char[] strArray = this.m_bib.m_Item.attribute_normal.itemNumber.ToString().ToCharArray();
                if (strArray.Length == 7)
                {
                    strArray[strArray.Length - 2] = '2';
                }
                string str = string.Empty;
                foreach (char str2 in strArray)
                {
                    str = str + str2;
                }
                BagBuyManager.Get().SetItemId((int) this.m_bib.m_Item.attribute_normal.itemNumber, Convert.ToInt64(str));
                BagBuyManager.Get().Show(true);
            }
            else if ((this.m_bib.m_Item.attribute_normal.itemNumber >= 2520021L) && (this.m_bib.m_Item.attribute_normal.itemNumber <= 2520025L))
            {
                char[] strArray3 = this.m_bib.m_Item.attribute_normal.itemNumber.ToString().ToCharArray();
                if (strArray3.Length == 7)
                {
                    strArray3[strArray3.Length - 2] = '1';
                }
                string str3 = string.Empty;
                foreach (char str4 in strArray3)
                {
                    str3 = str3 + str4;
                }
                BagBuyManager.Get().SetItemId((int) this.m_bib.m_Item.attribute_normal.itemNumber, Convert.ToInt64(str3));
                BagBuyManager.Get().Show(true);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(20026);
                ToolTipManager.Get().Show(false);
            }
        }
        else
        {
            // Item 2210026 can be used only while the current map type is MAP_TYPE_SHARE.
            if ((this.m_bib.m_Item.attribute_normal.itemNumber == 2210026L) && (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE))
            {
                ScreenFlowWordMgr.Get().Add(10665);
            }
            else
            {
                // Item 2550001 is refused when current vim already meets the "Phylimit1" value of
                // the player's VIP row in the vip table.
                if (this.m_bib.m_Item.attribute_normal.itemNumber == 2550001L)
                {
                    int num2 = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
                    int num4 = Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit1"));
                    if (num2 >= num4)
                    {
                        ScreenFlowWordMgr.Get().Add(10682);
                        return;
                    }
                }
                // Item 2550002 makes the same check with strength against "Phylimit".
                if (this.m_bib.m_Item.attribute_normal.itemNumber == 2550002L)
                {
                    int num5 = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
                    int num7 = Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit"));
                    if (num5 >= num7)
                    {
                        ScreenFlowWordMgr.Get().Add(10681);
                        return;
                    }
                }
                this.m_bibFrom.shiyong();
                long itemNumber = this.m_bibFrom.m_Item.attribute_normal.itemNumber;
                // The number is read after shiyong; for the two paired ranges the tooltip stays
                // open.
                if (((itemNumber >= 2520011L) && (itemNumber <= 2520015L)) || ((itemNumber >= 2520021L) && (itemNumber <= 2520025L)))
                {
                    return;
                }
                ToolTipManager.Get().Show(false);
            }
        }
    }

    private void Exit(int param)
    {
        ToolTipManager.Get().Show(false);
    }

    /// <summary>
    /// Moves the sell quantity by param; a move below 1 or above the stack leaves it unchanged, so
    /// with count 5 at 5, param +1 gives message 20028.
    /// </summary>
    private void ChangeSellNum(int param)
    {
        if ((this.m_ItemSellNum + param) < 1)
        {
            ScreenFlowWordMgr.Get().Add(20027);
        }
        else if ((this.m_ItemSellNum + param) > this.m_bibFrom.m_Item.attribute_normal.count)
        {
            ScreenFlowWordMgr.Get().Add(20028);
        }
        else
        {
            this.m_ItemSellNum += param;
            this.m_ItemSellNumLabel.text = this.m_ItemSellNum.ToString();
            this.m_ItemSellGoldLabel.text = (((long) this.m_bibFrom.m_Item.attribute_normal.price * this.m_ItemSellNum)).ToString();
        }
    }

    private void ShopTipBuy()
    {
        if (this.m_ShopTipBuy != null)
        {
            this.m_ShopTipBuy();
            ToolTipManager.Get().Show(false);
        }
    }

    /// <summary>
    /// Opens the recharge window and closes the tooltip.
    /// </summary>
    private void Recharge()
    {
        RechargeManager.Get().Show(true);
        ToolTipManager.Get().Show(false);
    }
}
