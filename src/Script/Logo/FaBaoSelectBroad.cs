/*
 * Shows a paged picker of every ITEM_EQUEU item in the player's item lists 1 and 2. The user marks
 * one item, and confirming sends a deposit request that moves it into slot 5 of the equip page
 * chosen by SetEquipPageId. InitFaBaoData rebuilds the combined list with list-1 items first, and
 * MainUpdateBottomPanel fills m_ContentPanels for the current page. A click stores the item's type
 * and index in m_FromType/m_FromIndex, which also position the highlight object. CloseBroad
 * closes, confirms, or runs the unequip path, and m_EquipPageId must be set before it is called.
 */
using UnityEngine;
using System.Collections;

public class FaBaoSelectBroad : MonoBehaviour
{
	public GameObject[] m_ContentPanels;
	public UISprite m_SureButtonSprite;
	public GameObject m_SureButton;
	private int m_CurPage;
	/// <summary>
	/// Items per page: page p starts at combined index p*12.
	/// </summary>
	private int m_PageNum = 12;
	private ArrayList m_FaBaoItemList;
	private int m_FaBaoItemListCount;
	/// <summary>
	/// Entries below this index came from m_ItemList[1], the rest from m_ItemList[2];
	/// MainUpdateBottomPanel uses it as the boundary.
	/// </summary>
	private int m_BeiBaoFaBaoNum;	//备选法宝栏数
	
	private UISprite m_NextPageSprite;
	private UISprite m_PrePageSprite;
	private Color m_ColorWhite;
	private Color m_ColorGray;	

	/// <summary>
	/// Destination type used in deposit messages: 1 for the main role, or 30+equipId for a general
	/// (see SetEquipPageId).
	/// </summary>
	private int m_EquipPageId; //发送的包裹ID
	private Table m_GeneralMainTable; 	
	
	//记录是否在要实施的法宝栏位放了法宝，如果放了，记录法宝的法宝栏ID和index，和目标法宝栏ID和index
	private int m_OwnMagikeyBroadId;
	private int m_OwnMagikeyBroadIndex;
	private int m_SendMsgIndex;
	private int m_TempMagikeyBroadId;
	private int m_TempMagikeyBroadIndex;
	private int m_ErrorValue = -100; //为什么用 -100,因为在刑天中存在-1的 ***面板的栏位
	/// <summary>
	/// Set in SetEquipPageId only when the equip list has exactly 5 entries; without it CloseBroad
	/// refuses to unequip.
	/// </summary>
	private bool m_IsShowDisboardMagikey = false; //是否要显示 卸下法宝选项
	
	public GameObject m_SelectGO;
	/// <summary>
	/// Equals the chosen slot's m_iTypeIndex+1, i.e. its eBroadType value; m_FromIndex is that
	/// item's own index.
	/// </summary>
	private int m_FromType;
	private int m_FromIndex;

	void Awake()
	{
		FaBaoSelectManager.Get().m_FaBaoSelectBroad = this;
		GameUI.Get().m_GameList.Add(FaBaoSelectManager.Get());	
		m_NextPageSprite = this.gameObject.transform.FindChild("BgPanel/PublicBgPanel/NextPage/Background").GetComponent<UISlicedSprite>();
		m_PrePageSprite = this.gameObject.transform.FindChild("BgPanel/PublicBgPanel/PrePage/Background").GetComponent<UISlicedSprite>();
		m_ColorWhite = Color.white;
		m_ColorGray = Color.gray;			
		GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
		
		m_FromType = m_ErrorValue;
		m_FromIndex = m_ErrorValue;
		m_GeneralMainTable = TableManager.Get().GetTableFrom("general_main");
		SetFont();
		
		FaBaoSelectManager.Get().Show(true);
	}
	
	public void UpdateShow()
	{
		// The data must be rebuilt first, because drawing reads the list, both counts and the
		// reset page.
		InitFaBaoData();
		MainUpdateBottomPanel();	
	}

	//初始化法宝数据
	public void InitFaBaoData()
	{
		if(m_FaBaoItemList != null)
		{
			m_FaBaoItemList.Clear();
		}
		else
		{
			m_FaBaoItemList = new ArrayList(); 
		}
		
		//装备栏
		foreach(Item item in GameMain.m_sGameMain.m_Me.m_ItemList[1])
		{
			if(item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				m_FaBaoItemList.Add(item);
			}
		}
		
		// The count is taken between the two loops so it marks the boundary: e.g. 3 list-1 items
		// and 4 list-2 items give 3 here and 7 in total, with indices 0-2 from list 1 and 3-6 from
		// list 2.
		m_BeiBaoFaBaoNum = m_FaBaoItemList.Count;
		
		//仓库栏
		foreach(Item item in GameMain.m_sGameMain.m_Me.m_ItemList[2])
		{
			if(item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				m_FaBaoItemList.Add(item);
			}
		}
		
		m_FaBaoItemListCount = m_FaBaoItemList.Count;
		
		// Page and selection are reset on each rebuild, so a stale highlight or page never
		// survives a refresh.
		m_CurPage = 0;
		m_FromType = m_ErrorValue;
		m_FromIndex = m_ErrorValue;
		
		if(transform.FindChild("TipLabel") != null && transform.FindChild("TipLabel").GetComponent<UILabel>() != null)
		{
			if(m_FaBaoItemListCount == 0)
			{
				transform.FindChild("TipLabel").GetComponent<UILabel>().text = GameUI.Get().GetDicText(24031);
			}
			else
			{
				transform.FindChild("TipLabel").GetComponent<UILabel>().text = string.Empty;
			}
		}
	}
	
	void SetFont()
	{
		// DontRequireReceiver keeps children without SetLabel/SetLabelSize handlers from raising
		// errors.
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
		
	/// <summary>
	/// Every branch ends by hiding the panel, including the early returns.
	/// </summary>
	void CloseBroad(int param)
	{
		//点关闭按钮，隐藏选择面板 0:点关闭按钮 1:点确定按钮
		if(param == 0)
		{
		}
		else if(param == 1)//点确定
		{
			if(m_FaBaoItemListCount == 0)
			{
				ScreenFlowWordMgr.Get().Add(24032);
				FaBaoSelectManager.Get().Show(false);
				
				return;
			}
			
			//说明从砍杀或者精力过剩点过来，玩家放了法宝
			if(m_FromType != m_ErrorValue)
			{
				//请求交换				
				SendMsg(m_FromType, m_FromIndex, m_EquipPageId, 5);
			}
			else
			{
				// Nothing selected: a message is shown and no request is sent.
				ScreenFlowWordMgr.Get().Add(24033);	
			}	
		}
		else
		{
			//显示卸下按钮，ncc点是卸下按钮，当palst = 5的时候
			if(!m_IsShowDisboardMagikey)
			{
				ScreenFlowWordMgr.Get().Add(24034);				
				FaBaoSelectManager.Get().Show(false);
				return;
			}
			
			int[] tempArr = GetBroadIDAndIndex();
			if(tempArr[1] == -1) //目标法宝栏遇到-1的情况，会跳出返回-1，0默认为法宝栏
			{
				ScreenFlowWordMgr.Get().Add(20002);
			}
			else
			{
				// Moves what sits in slot 5 of the equip page into type 2 at the first free index.
				SendMsg(m_EquipPageId, 5, tempArr[0], tempArr[1]);
			}
		}
		
		FaBaoSelectManager.Get().Show(false);
	}
	
	void DealChangePageEvent(int param)//切换页面事件 -1 ：上一页 1：下一页
	{
		// Paging guard. With 13 items, page 0 may advance because 12 < 13, but page 1 may not
		// because 24 >= 13.
		if(m_CurPage <= 0 && param == -1)
		{
			return;
		}
		
		if((m_CurPage+1)*m_PageNum >= m_FaBaoItemListCount && param == 1)
		{
			return;
		}
		
		m_CurPage += param;
		
		MainUpdateBottomPanel();
	}
	
	void MainUpdateBottomPanel()
	{
		for(int i= 0;i<m_ContentPanels.Length;++i)
		{
			GameObject tempObj = m_ContentPanels[i];
			// Slot i on page p shows combined index i+p*12; slots past the end are hidden.
			if(i+m_CurPage*m_PageNum >= m_FaBaoItemListCount)
			{
				tempObj.SetActiveRecursively(false);
			}
			else
			{
				tempObj.SetActiveRecursively(true);
				BagItemBroad tempBroad = tempObj.GetComponent<BagItemBroad>();
				// Cleared before Refresh so data from the item previously in this slot doesn't
				// linger.
				tempBroad.clear();
				Item tempitem = m_FaBaoItemList[i+m_CurPage*m_PageNum] as Item;
				tempBroad.Refresh(tempitem);

				if(i+m_CurPage*m_PageNum < m_BeiBaoFaBaoNum)
				{
					tempBroad.m_broadType = eBroadType.WHERE_CARRY;	
					// m_iListIndex is the item's position inside its own source list, not inside
					// the combined list.
					tempBroad.m_iListIndex = GameMain.m_sGameMain.m_Me.m_ItemList[1].IndexOf(tempitem);
				}
				else
				{
					tempBroad.m_broadType = eBroadType.WHERE_STORE;	
					tempBroad.m_iListIndex = GameMain.m_sGameMain.m_Me.m_ItemList[2].IndexOf(tempitem);
				}
					
				// Stored minus one; DealMainBottomEvent adds the one back, so m_FromType ends up
				// equal to the enum value.
				tempBroad.m_iTypeIndex = (int)tempBroad.m_broadType-1;
				tempBroad.m_index = tempitem.index;
			}
		}
		
		// Runs after the slots are filled, because the highlight search reads the slots' new type
		// and index.
		MainUpdateFaGuangSpritePos();
		MainUpdatePageState(); 
	}
	
	void UpdateSureButtonState()
	{
		// With nothing to pick, the collider is disabled so confirm can't be clicked, and the
		// sprite is grayed.
		if(m_FaBaoItemListCount == 0)
		{
			m_SureButton.collider.enabled = false;
			m_SureButtonSprite.color = m_ColorGray;
		}
		else
		{
			m_SureButton.collider.enabled = true;
			m_SureButtonSprite.color = m_ColorWhite;		
		}
	}
	
	void MainUpdatePageState()
	{
		if(m_CurPage <= 0)
		{
			m_PrePageSprite.color = m_ColorGray;	
		}
		else
		{
			m_PrePageSprite.color = m_ColorWhite;
		}
		
		// Uses the same bound as DealChangePageEvent, so an arrow is gray exactly when clicking it
		// does nothing.
		if((m_CurPage+1)*m_PageNum >= m_FaBaoItemListCount)
		{
			m_NextPageSprite.color = m_ColorGray;	
		}
		else
		{
			m_NextPageSprite.color = m_ColorWhite;
		}
	}
		
	void MainUpdateFaGuangSpritePos()
	{
		// The old highlight is hidden first. If the selected item isn't on the current page, no
		// slot matches and it stays hidden.
		ClearClickAni();	
		
		if(m_FromType == m_ErrorValue) //今后只要是-100，就是错误值，说明数据错误
		{
			return;
		}
		
		if(m_SelectGO == null)
		{
			// The highlight object is created on first use and reused after that.
			m_SelectGO = SelectAnimation.Get().CreateSelcetObj();
		}
		
		for(int i= 0;i<m_ContentPanels.Length;++i)
		{
			if(m_ContentPanels[i].active)
			{
				BagItemBroad item = m_ContentPanels[i].GetComponent<BagItemBroad>();
				
				// Both values must match, since an index alone doesn't tell the two source lists
				// apart.
				if(item.m_iTypeIndex == m_FromType - 1 && item.m_index == m_FromIndex)
				{
					if(m_SelectGO != null)
					{
						m_SelectGO.transform.parent = item.gameObject.transform;
						m_SelectGO.transform.localScale = Vector3.one;
						// z of -2 puts the highlight in front of the slot's contents.
						m_SelectGO.transform.localPosition = new Vector3(0,0,-2f);
						m_SelectGO.SetActiveRecursively(true);
					}
					
					return;
				}
			}
		}
	}

	void DealMainBottomEvent(GameObject temp)
	{
		BagItemBroad tempitem = temp.GetComponent<BagItemBroad>();
		
		// A second click on the item already selected shows its tooltip instead of reselecting it.
		if(m_FromType == tempitem.m_iTypeIndex + 1 && m_FromIndex == tempitem.m_index)
		{
			tempitem.tooltip.GetComponent<TooltipBroad>().ShowTooltip(tempitem.m_Item, true,tempitem.gameObject);
			return;
		}
		
		m_FromType = tempitem.m_iTypeIndex + 1;	
		m_FromIndex = tempitem.m_index;

		MainUpdateFaGuangSpritePos();
	}
	
	//不装配法宝栏 ，从general_main表中取得装配ID
	public void SetEquipPageId()
	{
		// A role id of -1 means the main role: page 1, with its count taken from m_ItemList[0].
		// Otherwise the page is 30 plus the table's equipId, e.g. an equipId of 4 gives 34.
		int generalId = RoleManager.Get().m_Broad.m_iCurSelRoleId; 
		int equipListCount;
		if(generalId == -1 ) //-1默认为主角
		{
			generalId = 1;			
			equipListCount = GameMain.m_sGameMain.m_Me.m_ItemList[0].Count;
		}
		else
		{
			equipListCount = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[generalId].m_EquipList.Count;
			int id = System.Convert.ToInt32(m_GeneralMainTable.GetIniData(generalId.ToString(),"equipId"));
			generalId = 30 + id; //role_equip为30开始，+equipId为该英雄的装备栏id
		}
		
		if(equipListCount == 5)
		{
			m_IsShowDisboardMagikey = true;
		}
		else
		{
			m_IsShowDisboardMagikey = false;
		}
		m_EquipPageId = generalId;
		
		// Placement tracking starts over for each equip page.
		m_OwnMagikeyBroadId = -1;
		m_OwnMagikeyBroadIndex = -1;
		m_SendMsgIndex = 0;
	}
	
	//在法宝界面的栏位放法宝都需要调用此方法记录法宝信息
	public void SetTempMagickeyToBroad(int BroadId, int Index)
	{
		// Trace: (A,0) makes the counter 1 and records (A,0); (B,2) makes it 2; (A,0) again resets
		// it to 0; then (C,1) makes it 1 and records (C,1).
		m_SendMsgIndex++;
		m_TempMagikeyBroadId = BroadId;
		m_TempMagikeyBroadIndex = Index;
		
		if(m_TempMagikeyBroadId == m_OwnMagikeyBroadId && m_TempMagikeyBroadIndex == m_OwnMagikeyBroadIndex)
		{
			m_SendMsgIndex = 0;
		}
		
		//如果为第一次操作，放入时，则记录法宝的法宝栏信息
		if(m_SendMsgIndex == 1)
		{
			m_OwnMagikeyBroadId = BroadId;
			m_OwnMagikeyBroadIndex = Index;
		}
	}
			
	void SendMsg(int fromType, int fromIndex, int toType, int toIndex)
	{
		// Any negative value aborts the send, so the -100 sentinel and a -1 free index never reach
		// the network. All values are narrowed to short.
		if(fromType < 0 || fromIndex < 0 || toIndex < 0 || toIndex < 0)
		{
			return;	
		}
		
		new SendNM_GS_CL_DEPOSIT_ITEM{m_toindex = (short)toIndex, m_totype = (short)toType, m_fromtype = (short)fromType, m_fromindex = (short)fromIndex}.Send();
	}
	
	
	int[] GetBroadIDAndIndex()
	{
		int[] tempArr = new int[2];
		tempArr = GetBagBroadIDAndIndex();
		return tempArr;
		
	}
	
	/// <summary>
	/// Finds the first slot number in 0..GetBagItemCount()-1 not used by any list-1 item. E.g. used
	/// {0,1,3} with size 5 gives {2,2}; a full bag gives {2,-1}.
	/// </summary>
	int[] GetBagBroadIDAndIndex()
	{
		int[] re = new int[2];
		Item item = null;
		ArrayList iIndex = null;
		int nSize, nBagSize;
		ArrayList aitemIndex;
		int tempIndex = -1;
		
		iIndex = new ArrayList();
		
		nSize = GameMain.m_sGameMain.m_Me.m_ItemList[1].Count;
		for(int i=0;i<nSize;i++)
		{
			item = GameMain.m_sGameMain.m_Me.m_ItemList[1][i] as Item;
			iIndex.Add(item.index);
		}
		
		aitemIndex = new ArrayList();
		
		nBagSize = GameMain.m_sGameMain.m_Me.GetBagItemCount();
		for(int i = 0; i < nBagSize; ++i)
		{
			aitemIndex.Add(i);
		}
		
		for(int i=0;i<nBagSize;i++)
		{
			if(!iIndex.Contains((int)aitemIndex[i]))
			{
				tempIndex = (int)aitemIndex[i];
				break;
			}
		}
		
		re[0] = 2;
		re[1] = tempIndex;
		
		return re;
	}
	
	/// <summary>
	/// Same search over m_ItemList[2] and GetCangkuItemCount(), returning type 3.
	/// </summary>
	int[] GetCangKuBroadIDAndIndex()
	{
		int[] re = new int[2];
		Item item = null;
		ArrayList iIndex = null;
		int nSize, nBagSize;
		ArrayList aitemIndex;
		int tempIndex = -1;
		
		iIndex = new ArrayList();
		
		nSize = GameMain.m_sGameMain.m_Me.m_ItemList[2].Count;
		for(int i=0;i<nSize;i++)
		{
			item = GameMain.m_sGameMain.m_Me.m_ItemList[2][i] as Item;
			iIndex.Add(item.index);
		}
		
		aitemIndex = new ArrayList();
		
		nBagSize = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
		for(int i = 0; i < nBagSize; ++i)
		{
			aitemIndex.Add(i);
		}
		
		for(int i=0;i<nBagSize;i++)
		{
			if(!iIndex.Contains((int)aitemIndex[i]))
			{
				tempIndex = (int)aitemIndex[i];
				break;
			}
		}
		
		re[0] = 3;
		re[1] = tempIndex;
		
		return re;
	}
	
	public void ClearClickAni()
	{
		if(m_SelectGO != null)
		{
			// Hides the highlight by scaling it to zero rather than deactivating it, so it stays
			// parented and can be reused.
			m_SelectGO.transform.localScale = Vector3.zero;
		}
	}
}
