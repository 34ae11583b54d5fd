/*
 * Shows the player's bagualu container as pages of five item rows, filtered by the selected tab,
 * beside eight slot boards. Start registers the panel with BagualuManager and GameUI, sends the
 * furnace-grid query and then hides the panel. Setting `change` to true makes the next Update
 * rebuild the slot boards from `bs` and then the item rows. A tab handler sets `currentSign` to
 * (tab+1)*100 and resets `pageIndex` to 1 before it rebuilds the rows. An item's `index` therefore
 * carries its tab in the hundreds and its position within that tab in the remainder.
 */
using UnityEngine;
using System;
using System.Collections;

public class BagualuBroad : MonoBehaviour {

	public int pageIndex = 1;
	public int currentSign = 100;
	public GameObject[] m_dangeList;
	public GameObject[] m_signList;
	public GameObject[] m_itemList;
	public GameObject m_LiandanJiemian;
	public GameObject m_dangeKaiqi;
	public GameObject buttonUp;
	public GameObject buttonDown;
	
	/// <summary>
	/// Update reads this flag once per frame and clears it before refreshing, so one refresh runs
	/// per time it is set.
	/// </summary>
	public bool change = false;
	/// <summary>
	/// RefreshDange reads entries 0 to 7, so this array and m_dangeList each need at least eight
	/// elements.
	/// </summary>
	public bagualuStata[] bs;
		
	public void showYinliang()
	{
		setCruntSign(0);
		initBagualuMSGItem();
	}
	
	public void showBlood()
	{
		setCruntSign(1);
		initBagualuMSGItem();
	}
	
	public void showMagic()
	{
		setCruntSign(2);
		initBagualuMSGItem();
	}
	
	// Use this for initialization
	void Start () {
		gameObject.AddComponent<UIPanel>();
		BagItemMsg.bagualuForMsg = this.gameObject;
		BagualuManager.Get ().mbd = this;
		GameUI.Get ().m_GameList.Add (BagualuManager.Get ());
		SendMsgToInit();
		// The panel is hidden right after the query is sent; exit() is the path that shows or
		// hides it later.
		gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (change) {
			change = false;
			RefreshDange();
			initBagualuMSGItem();
		}
	}
	
	/// <summary>
	/// Selects tab i: that sign tweens to white and every other sign to half gray. Tab 1 gives
	/// currentSign 200 and pageIndex 1, which is the window of indices 200..204.
	/// </summary>
	public void setCruntSign(int i)
	{
		int j = 0;
		for(j = 0; j < m_signList.Length; j++)
		{
			if(j == i)
			{
				TweenColor.Begin(m_signList[j].gameObject, 0.2f, new Color32((byte)255,(byte)255,(byte)255,(byte)255));
			}
			else
			{
				TweenColor.Begin(m_signList[j].gameObject, 0.2f, new Color32((byte)127,(byte)127,(byte)127,(byte)255));
			}
		}
		pageIndex = 1;
		currentSign = (i+1) * 100;
	}
	
	/// <summary>
	/// For rows 1 to 3 of the "bagualu" table, this builds an item named from the row and adds it
	/// only when no item with the same itemNumber is in the list. It then gives the item an index
	/// inside the block type*100, one above the last index in list order that falls in that block.
	/// Example: type 2, with indices 200 and 201 already present, gives 202. An empty block gives
	/// 200.
	/// </summary>
	public void initItemList()
	{
		int count = 4;
		Table table = TableManager.Get().GetTableFrom("bagualu");
		ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_BAGUALU];
		int i = 1;
		for(;i<count;++i)
		{
			Item item = new Item();
			item.attribute_normal.name = table.GetIniData(i.ToString(),"name");
			item.attribute_normal.itemNumber = i;
			
			bool have = false;
			foreach(Item ii in list)
			{
				if(item.attribute_normal.itemNumber == ii.attribute_normal.itemNumber)
				{
					have = true;
					break;
				}
			}
			if(!have)
			{
				list.Add(item);
			}
			
			int num = Convert.ToInt32(table.GetIniData(i.ToString(),"type")) * 100;
			int max = -1;
			if(list.Count == 0 )
			{
				item.index = num;
			}
			else
			{
				foreach(Item ii in list)
				{
					if(ii.index >= num && ii.index< num+100)
					{
						max = ii.index;
					}
				}
				if(max != -1)
				{
					item.index = max+1;
				}
				else
				{
					item.index = num;
				}
			}
			item.attribute_normal.itemType = eITEMTYPE.ITEM_DanYao_Dan;
		}
	}
	/// <summary>
	/// Fills the five rows for the current tab and page. With pageIndex p, the accepted indices are
	/// currentSign+5p-5 through currentSign+5p-1, and index-currentSign-5p+5 maps them to rows
	/// 0..4. Example: currentSign 100 and p 1 show indices 100..104 in rows 0..4.
	/// </summary>
	private void initBagualuMSGItem()
	{
		if(GameMain.m_sGameMain.m_Me != null)
		{		
			ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_BAGUALU];
			int count = 0;
			int allcount = 0;
			// Every row is cleared first, so rows with no matching item stay empty after a tab or
			// page change.
			foreach(GameObject i in m_itemList)
			{
				i.GetComponent<dangeItemBroad>().clear();
			}
			foreach(Item i in list)
			{
				count++;
				if( i.index < (currentSign +pageIndex*5) && i.index> (currentSign+pageIndex*5 - 6) )
				{
					allcount++;
					dangeItemBroad danzi = m_itemList[i.index - currentSign - pageIndex*5 + 5].GetComponent<dangeItemBroad>();
					danzi.Refresh(i);
					danzi.itemBroad.m_iTypeIndex = (int)eCONTAINER_TYPE.eCONTAINER_TYPE_BAGUALU;
					// count is the 1-based position of the item in the container list, not its row
					// number.
					danzi.itemBroad.m_iListIndex = count;
					danzi.itemBroad.Refresh(i);
					
					// The scan stops after five matches because only five rows exist.
					if(allcount == 5)
						break;
				}
			}
		}
	}
	
	private void RefreshDange()
	{
		for(int i = 0; i < 8; i++)
		{
			dangeBroad db = m_dangeList[i].GetComponent<dangeBroad>();
			db.ChangeStata(bs[i]);
			// Each slot board takes its state from bs[i] before its display is cleared.
			db.clear();
		}
	}
	
	public void DangeKaiqi()
	{
		new SendNM_USABLE_DANGRID()
		{
			m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
	}
	
	/// <summary>
	/// When the panel is hidden, this only re-sends the grid query and does not activate the panel
	/// here. When the panel is shown, it hides it.
	/// </summary>
	public void exit()
	{
		if(!gameObject.active)
		{	
			SendMsgToInit();
		}
		else
			gameObject.SetActiveRecursively(!gameObject.active);
	}
	
	/// <summary>
	/// Activates the parent of m_LiandanJiemian and every child of that parent except the one at
	/// position 1. At position 1 it deactivates m_LiandanJiemian instead, so the layout expects
	/// m_LiandanJiemian to sit at that position.
	/// </summary>
	public void exitLiandanBroad()
	{
		GameObject go = m_LiandanJiemian.transform.parent.gameObject;
		go.active = true;
		int count = m_LiandanJiemian.transform.parent.childCount;
		for(int i = 0; i < count; i++)
		{
			if(i != 1)
			{
				m_LiandanJiemian.transform.parent.GetChild(i).gameObject.SetActiveRecursively(true);
			}
			else
			{
				m_LiandanJiemian.SetActiveRecursively(false);
			}
		}
	}
	
	public void SendMsgToInit()
	{
		new SendNM_QUERY_DANFURNACE_GRID()
		{
			m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
	}
}
