/*
 * Singleton shop manager. It holds the goods lists by tab, plus server-wide and per-player
 * purchase-limit data keyed by goods index. Each show asks the server for both limit lists, and
 * each hide sends a close message and stops the board timer. UpdateData merges one limit
 * dictionary into matching goods, deriving remaining quota and stepped prices from the
 * credits_shop table. It then refreshes the board if it is visible. SendBuyGoods sends the board's
 * current selection and starts its cooldown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopManager : UIBase {
	// The kinds of goods (DataShopGoods.m_iGoodsType: 1 item, 2 equipment, 3 partner); a partner takes no bag slot.
	public enum EMSHOPOPTION
	{
		SHOPOPTION_REALSERVER = 3,
	}

	public ShopBroad m_Broad;
	/// <summary>
	/// Keys 1 to 9 are created in Init, each with an empty list.
	/// </summary>
	public Dictionary<int,List<DataShopGoods>> m_GoodsDictionary=new Dictionary<int, List<DataShopGoods>>();
	/// <summary>
	/// Both limit dictionaries are keyed by goods index, and each Goods entry's m_iNum is the count
	/// used by UpdateData.
	/// </summary>
	public Dictionary<int,Goods> m_ServerLimitList = new Dictionary<int, Goods>();
	public Dictionary<int,Goods> m_PerLimitList = new Dictionary<int, Goods>();
	public EMSHOPTAGTYPE m_OpenTag=EMSHOPTAGTYPE.SHOPTAG_DISCOUNT;
	
	static ShopManager m_Manager=null;
	
	private Table temp;
	
	public static ShopManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new ShopManager ();
		}
		return m_Manager;
	}

	

	// 构造函数
	public override void Init ()
	{
		m_Name = "ShopManager";
		m_SrcName = "ShopBroad";
		
		m_GoodsDictionary.Add(1,new List<DataShopGoods>());
		m_GoodsDictionary.Add(2,new List<DataShopGoods>());
		m_GoodsDictionary.Add(3,new List<DataShopGoods>());
		m_GoodsDictionary.Add(4,new List<DataShopGoods>());
		m_GoodsDictionary.Add(5,new List<DataShopGoods>());
		m_GoodsDictionary.Add(6,new List<DataShopGoods>());
		m_GoodsDictionary.Add(7,new List<DataShopGoods>());
		m_GoodsDictionary.Add(8,new List<DataShopGoods>());
		m_GoodsDictionary.Add(9,new List<DataShopGoods>());
		// Shop config table; UpdateData reads its quota, money and increment columns, using the
		// goods index as the row key.
		temp = TableManager.Get().GetTableFrom("credits_shop");
		new PriorityUI (this,PriorityType.PRIOR_SHOP,WeightType.WEIGHT_ONE,true);
	}
	
	// 界面显示
	public override void Show (bool isShow)
	{
		PrioritySet (isShow);
		
		// 加载界面
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_Broad!=null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// Both limit lists are requested on every show. The board is reset immediately,
				// before any reply arrives.
				SendShopLimitNumListMsg msg = new SendShopLimitNumListMsg();
				msg.m_MusterGUID = GameMain.m_sGameMain.m_Me.GetGUID();
				msg.Send();
				SendShopPerLimitNumListMsg msgLimit = new SendShopPerLimitNumListMsg();
				msgLimit.m_MuserGUID = GameMain.m_sGameMain.m_Me.GetGUID();
				msgLimit.Send();
				m_Broad.ReSet();
			}
			else
			{
				SendCloseShopMsg msg = new SendCloseShopMsg();
				msg.Send();
				m_Broad.m_Timer.Stop();
				// When the shop closes over a visible wing board, that board's dan display is
				// refreshed.
				if(WingManager.Get().m_Board!=null&&WingManager.Get().m_Board.gameObject.active)
				{
					WingManager.Get().m_Board.RefreshDan();
				}
			}
		}
	}
	public void Show (bool isShow,EMSHOPTAGTYPE type)
	{
		// The tag is stored before Show, so it is already set when ReSet runs.
		m_OpenTag=type;
		Show(isShow);
	}
	public override void Show ()
	{
		if(m_Broad==null)
		{
			Show(true);
		}
		else
		{
			bool state=m_Broad.gameObject.active;
			Show(!state);
		}
	}
	
	public void SendBuyGoods()
	{
		// Does nothing unless a goods entry is selected. After sending, it closes the deal panel
		// and starts that goods entry's cooldown.
		if(m_Broad!=null&&m_Broad.m_Goods!=null)
		{
			SendBuyShopGoodsMsg msg = new SendBuyShopGoodsMsg();
			msg.m_Index=m_Broad.m_Goods.m_Index;
			msg.m_iGoodsId=m_Broad.m_Goods.m_iGoodsId;
			msg.m_iNum = m_Broad.m_iGoodsNum;
			
			msg.Send();
			m_Broad.ShowDealPanel(false,null);
			m_Broad.m_Goods.SetBeginCD();
		}
	}
	
	/// <summary>
	/// Zeroes the per-player count for each listed index that is known, skips unknown ones, then
	/// recomputes the per-player limits and prices.
	/// </summary>
	public void ResetData(System.Collections.ArrayList list)
	{
		for(int i=0;i<list.Count;i++)
		{
			if(m_PerLimitList.ContainsKey((int)list[i]))
			{
				m_PerLimitList[(int)list[i]].m_iNum=0;
			}
		}
		UpdateData(1);
	}
	
	public void UpdateData(int type)
	{
		//0 serverLimit  1 per
		Dictionary<int,Goods> list =type==0 ? m_ServerLimitList : m_PerLimitList;
		
		Table equipBase= TableManager.Get().GetTableFrom("equipbase");
		// Compares every goods entry against every limit key and stops at the first match. Goods
		// with no matching key are left unchanged.
		foreach(int key in m_GoodsDictionary.Keys)
		{
			foreach(DataShopGoods good in m_GoodsDictionary[key])
			{
				foreach(int key2 in list.Keys)
				{
					if(key2==good.m_Index)
					{
						if(type==0)
						{
							// Server data overrides the goods id and its server-wide limit; goods
							// of type TYPE_FaBao then take their name and icon from equipbase,
							// keyed by the new id.
							good.m_iGoodsId=list[key2].m_iID;
							good.m_ServerLimit=list[key2].m_iNum;
							if(good.m_iGoodsType==(int)EMGOODSTYPE.TYPE_FaBao)
							{
								good.m_sName=equipBase.GetIniData(good.m_iGoodsId.ToString(),"name");
								good.m_sIconName=equipBase.GetIniData(good.m_iGoodsId.ToString(),"icon");
							}
						}
						else
						{	
							// An m_iEachLimit of -1 is never changed. Otherwise, the remaining
							// amount is quota minus bought when bought does not exceed quota; with
							// quota 10 and 3 bought, 7 remain. When bought exceeds quota, the old
							// value is kept.
							if(good.m_iEachLimit!=-1)
							{
							int max=System.Convert.ToInt32(temp.GetIniData(key2.ToString(),"quota"));
								if(max>=list[key2].m_iNum)
								{
								good.m_iEachLimit=max-list[key2].m_iNum;
								}
							}
							int basicPrice=System.Convert.ToInt32(temp.GetIniData(key2.ToString(),"money"));
							int zenzhiPrice=System.Convert.ToInt32(temp.GetIniData(key2.ToString(),"increment"));
							// With a non-zero increment, the price is money plus bought ×
							// increment; money 10, increment 5 and 3 bought give 25. With a zero
							// increment, the existing price stays.
							if(zenzhiPrice!=0)
							{
								good.m_iPrice=basicPrice+ list[key2].m_iNum*zenzhiPrice;
							}
						}
						break;
					}
				}
			}
		}
		if( m_Broad!=null && m_Broad.gameObject.active)
		{
			m_Broad.UpdateGoodsByTag();
		}
	}
}
