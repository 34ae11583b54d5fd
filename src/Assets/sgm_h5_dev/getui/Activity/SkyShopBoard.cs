/*
 * Shows the "tiangong" table as a shop, six rows per page, across the m_itemList slots, and
 * registers itself with SkyShopManager. Tapping a slot stores its 1-based table row in clickIndex
 * and opens a preview tooltip. The tooltip's buy callback opens the quantity notice. ChangeBuyNum
 * and BuyGood check the bag count of the cost item against cost times quantity, then send
 * SendSkyExchangeItemMsg with the row and count. GetClickSkyItem maps clickIndex back to a slot,
 * so it relies on the selected row being on the current page.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 限时抢购
/// </summary>
public class SkyShopBoard : MonoBehaviour
{

	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();
	public List<SkyActivityShopItem> m_itemList = new List<SkyActivityShopItem>();
	public GameObject m_buyNoticeObj;
	public UILabel m_pageLabel;
	/// <summary>
	/// 1-based current page; it stays between 1 and iTotalPage through ChangePage.
	/// </summary>
	private int iCurPage = 1;
	private int iTotalPage = 1;
	private int iItemPerPage = 6;
	private Table m_shopTable;
	/// <summary>
	/// 1-based table row of the last tapped item; 0 makes ShowBuyNoticeUI do nothing.
	/// </summary>
	public int clickIndex;
	private int buyNum;
	public SkyBuyNotice m_skyBuyNotice;
	
	void Start()
	{
		SkyShopManager.Get().m_skyShopBoard = this;
		GameUI.Get().m_GameList.Add(SkyShopManager.Get());
		foreach(UISprite pbControl in m_PubBgList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "bg";
			if (pbControl.name.Contains("1") || pbControl.name.Contains("2") || pbControl.name.Contains("3"))
			{
				pbControl.color = GameUI.Get().m_BGColor2; 
			}
			else
			{
				pbControl.color = GameUI.Get().m_BGColor1; 
			}
			
		}
		foreach(UISprite pbControl in m_PubTagList)
		{
			pbControl.atlas = GameUI.Get().m_PubBGAtlas; 
			pbControl.spriteName = "tag1";
			pbControl.MakePixelPerfect();
		}
		
		for(int i=0;i<m_itemList.Count;i++)
		{
			m_itemList[i].m_itemSprite.atlas = GameUI.Get().m_ItemAtlas;
		}
		m_shopTable = TableManager.Get().GetTableFrom("tiangong");
		// Ceiling division: 13 rows gives 13/6+1 = 3 pages and 12 rows gives 2. An empty table
		// gives 0 pages while iCurPage stays 1.
		iTotalPage = m_shopTable.GetIniCount()%iItemPerPage==0?m_shopTable.GetIniCount()/iItemPerPage:m_shopTable.GetIniCount()/iItemPerPage+1;
		m_pageLabel.text = iCurPage.ToString() +"/"+ iTotalPage.ToString();
		RefreshShelfGoods();
		SetFont();
		InitClose();
		GodRegionManager.Get().SetParent(this.transform,Vector3.zero,SkyShopManager.Get());
	}
	
	private void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 初始化关闭信息
	/// </summary>
	public void InitClose()
	{
		m_buyNoticeObj.SetActiveRecursively(false);
	}

	private void RefreshShelfGoods()
	{
		for(int i=0;i<m_itemList.Count;i++)
		{
			// Slot i on page p holds row (p-1)*6+i+1, so on page 2 slot 0 shows row 7.
			m_itemList[i].m_shopIndex = (iCurPage-1)*iItemPerPage+i+1;
			// Slots past the last row are hidden, but the lines below still read the table for
			// them.
			if(m_itemList[i].m_shopIndex>m_shopTable.GetIniCount())
			{
				m_itemList[i].gameObject.SetActiveRecursively(false);
			}
			else
			{
				m_itemList[i].gameObject.SetActiveRecursively(true);
			}
			m_itemList[i].m_buyItem = Item.GetItem(System.Convert.ToInt32(m_shopTable.GetIniData(m_itemList[i].m_shopIndex.ToString(),"product")),0);
			m_itemList[i].m_costItem = Item.GetItem(System.Convert.ToInt32(m_shopTable.GetIniData(m_itemList[i].m_shopIndex.ToString(),"payItem1")),0);
			m_itemList[i].m_costNum = System.Convert.ToInt32(m_shopTable.GetIniData(m_itemList[i].m_shopIndex.ToString(),"item1Num"));
			m_itemList[i].m_itemSprite.spriteName = m_itemList[i].m_buyItem.attribute_normal.spriteName;
			m_itemList[i].m_nameLabel.text = Item.GetQualityColor(m_itemList[i].m_buyItem.attribute_normal.itemQuality)+m_itemList[i].m_buyItem.attribute_normal.name;
			m_itemList[i].m_descLabel.text = string.Empty;
			// Dictionary text 10297 is formatted with the quality-coloured cost item name and the
			// cost per unit.
			m_itemList[i].m_costLabel.text = string.Format(GameUI.Get().GetDicText(10297),Item.GetQualityColor(m_itemList[i].m_costItem.attribute_normal.itemQuality)+m_itemList[i].m_costItem.attribute_normal.name,m_itemList[i].m_costNum);
		}
	}

	/// <summary>
	/// True moves forward and false moves back. At either end the page is clamped and the method
	/// returns without relabelling or refreshing.
	/// </summary>
	public void ChangePage(bool b)
	{
		if(b)
		{
			if(iCurPage>=iTotalPage)
			{
				iCurPage=iTotalPage;
				return;
			}
			else
			{
				iCurPage+=1;
			}	
		}
		else
		{
			if(iCurPage<=1)
			{
				iCurPage = 1;
				return;
			}
			else
			{
				iCurPage-=1;
			}	
		}
		m_pageLabel.text = iCurPage.ToString() +"/"+ iTotalPage.ToString();
		RefreshShelfGoods();
	}
	
	public void ShowItemToopTip(int shopindex)
	{
		clickIndex = shopindex;
		// The tooltip's buy action is wired to ShowBuyNoticeUI only when the tooltip board already
		// exists.
		if (ToolTipManager.Get().m_Broad != null)
        {
            ToolTipManager.Get().m_Broad.m_ShopTipBuy = ShowBuyNoticeUI;
        }
        Item lItem = Item.GetItem(System.Convert.ToInt32(m_shopTable.GetIniData(shopindex.ToString(),"product")),0);
        // The previewed item has its price set to 0 before it is shown.
        lItem.attribute_normal.price = 0;
        BagItemBroad.ShowTooltip(lItem,true,this.gameObject,eBroadType.eBroadTypePreview,false,true);
	}
	
	public void ShowBuyNoticeUI(){
		if(clickIndex==0)
			return;
		// Each time the notice opens, the quantity starts again at 1.
		buyNum = 1;
		m_skyBuyNotice.m_itemNameLabel.text = GetClickSkyItem().m_nameLabel.text;
		m_skyBuyNotice.m_costNameLabel.text = Item.GetQualityColor(GetClickSkyItem().m_costItem.attribute_normal.itemQuality)+GetClickSkyItem().m_costItem.attribute_normal.name;
		UpdateBuyNumLabel();
		m_skyBuyNotice.m_noticeLabel.text = string.Format(GameUI.Get().GetDicText(10298),GetClickSkyItem().m_costItem.attribute_normal.name,BagManager.Get().GetTypeItemCountInBag((int)GetClickSkyItem().m_costItem.attribute_normal.itemNumber));
		m_buyNoticeObj.SetActiveRecursively(true);
	}
	
	public void ChangeBuyNum(bool b)
	{
		if(b){
			// Increases only if the bag can pay for one more unit. With a cost of 5, 12 in the bag
			// and buyNum 2, the needed 15 is refused and message 10299 shows. Decreasing stops at
			// 1.
			if(BagManager.Get().GetTypeItemCountInBag((int)GetClickSkyItem().m_costItem.attribute_normal.itemNumber)<GetClickSkyItem().m_costNum*(buyNum+1)){
				ScreenFlowWordMgr.Get().Add(10299);
			}else{
				buyNum++;
			}
		}else{
			buyNum = buyNum<=1?1:buyNum-1;	
		}
		UpdateBuyNumLabel();
	}
	
	private void UpdateBuyNumLabel()
	{
		m_skyBuyNotice.m_buyNumLabel.text = buyNum.ToString();
		m_skyBuyNotice.m_costNumLabel.text = (GetClickSkyItem().m_costNum*buyNum).ToString();
	}
	
	public void BuyGood(){
		// Checks the bag again, since its count may have changed after the notice opened. The
		// notice closes only when the message is sent.
		if(BagManager.Get().GetTypeItemCountInBag((int)GetClickSkyItem().m_costItem.attribute_normal.itemNumber)<GetClickSkyItem().m_costNum*buyNum){
				ScreenFlowWordMgr.Get().Add(10299);
		}else{
			SendSkyExchangeItemMsg lMsg = new SendSkyExchangeItemMsg();
			lMsg.iItemIndex = clickIndex;
			lMsg.iItemCount = buyNum;
			lMsg.Send();
			m_buyNoticeObj.SetActiveRecursively(false);
		}
	}
	
	private SkyActivityShopItem GetClickSkyItem(){
		// Row 7 maps to slot 7%6-1 = 0. Row 6 gives -1, which is turned into slot 5.
		int index = clickIndex%iItemPerPage-1;
		if(index<0)
			index = iItemPerPage-1;
		return m_itemList[index];
	}
}
