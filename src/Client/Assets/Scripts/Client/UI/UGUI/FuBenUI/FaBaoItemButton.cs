/*
 * One slot widget is reused across the fabao panels, and m_itemtype decides how it draws and how
 * it reacts to clicks, drags and drops. It can be filled three ways: ReFresh(ItemFaBaoShow) shows
 * a fabao or item, ReFresh(int) shows a partner, and ReFreshFriend shows a compose helper. Each of
 * these starts with Clear. Selection and compose state lives in the FaBaoManager singleton:
 * handlers write m_currentselectFaBao, m_currentRawA/B and the luck counters there, then ask its
 * board to redraw. Dragging a compose-list fabao pushes it to ItemManegerEx, and dropping it on a
 * raw-material slot pops it and checks it against the current selection.
 */
using UnityEngine;

public class FaBaoItemButton : MonoBehaviour {
	
	public	GameObject		m_TakeOffButton;
	public  GameObject 		m_itemIcon;
	public  UILabel         m_itemName;
	public  ICONTYPE		m_icontype;
	/// <summary>
	/// The index is passed to FaBaoManager.setProtectFaBao when a SECLECT_FABAO slot is clicked.
	/// </summary>
	public	int				m_Index;//卦象界面的index
	private UIAtlas			m_iconAtlas;
	public		ItemFaBaoShow		m_myitem;
	public		DataGeneral			m_gendata;
	public  	UILabel			tipslabel;
	/// <summary>
	/// Passed to FaBaoManager.UseItemAddLuck when a CAN_USE_ITEM slot is clicked while the bag
	/// holds the item.
	/// </summary>
	public 		byte			m_UseItemType;
	private		UISprite		m_Uirank;
	public		UILabel			m_itemAtt;
	public		FABAO_ITEMTYPE	m_itemtype = FABAO_ITEMTYPE.NONE;
	
	public		UISprite 		m_seclect;
	
	/// <summary>
	/// Used one-based: a value of N marks entry N-1 of FaBaoManager.m_ComposeItemNum when this item
	/// is toggled on.
	/// </summary>
	public		COMPOSE_PINJIE 	m_ComposePinjie;
	/// <summary>
	/// Added to the manager's m_UseComposeItemLuck on select and subtracted on deselect, so
	/// repeated toggles return the total to where it started.
	/// </summary>
	public		int 			m_ComposeAddLuck;
	
	public		UISprite		m_NewIcon;
	public		UISprite		m_isEqsIcon;
	
	/// <summary>
	/// -2 means no partner. Clear resets it to -2, and ReFresh(int) stores the requested id
	/// afterwards.
	/// </summary>
	public	int					m_partnerid = -2;
	
	/// <summary>
	/// Only the SECLECT_FABAO click reads this, to ignore clicks on an empty slot.
	/// </summary>
	private		bool			isempty = true;
	
	/// <summary>
	/// The partner slot position. The partner picker receives it as is, and TakeOffHuFa sends it
	/// one-based.
	/// </summary>
	public int parnterIndex =-1;
	
	// Use this for initialization
	void Awake () {
		if(tipslabel != null)
		{
			tipslabel.transform.localScale = new Vector3(22,22,0);
		}
		m_itemName.transform.localScale = new Vector3(22,22,0);
		// The new and equipped markers start transparent, and ReFresh(ItemFaBaoShow) shows them
		// only for COMPOSE_FABAO slots.
		if(m_NewIcon != null)
		{
			m_NewIcon.color = Color.clear;
		}
		if(m_isEqsIcon != null)
		{
			m_isEqsIcon.color = Color.clear;
		}
	}
	
	public void ReFresh (ItemFaBaoShow item)
	{
		Clear();
		if(item != null)
		{
			{
				m_myitem = item;
				// The equip atlas set here is replaced by the item atlas below for CAN_USE_ITEM
				// and COMPOSE_USE_ITEM slots.
				if(m_icontype == ICONTYPE.ICON_EQUIP)
				{
					m_itemIcon.GetComponent <UISprite>().atlas = GameUI.Get().m_EquipAtlas;
				}

				// NONE keeps the name blank from Clear. The other types copy the item name, and it
				// gets a quality color prefix further down.
				if(m_itemtype == FABAO_ITEMTYPE.NONE)
				{
				}
				else if(m_itemtype == FABAO_ITEMTYPE.CAN_USE_ITEM  || m_itemtype == FABAO_ITEMTYPE.COMPOSE_USE_ITEM)
				{
					m_itemIcon.GetComponent <UISprite>().atlas = GameUI.Get().m_ItemAtlas;
					m_itemName.text = item.m_name;
					m_itemIcon.GetComponent <UISprite>().color = Color.white;
				}
				else
				{
					m_itemName.text = item.m_name;
				}
				
				if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
				{
					// Each marker is shown only when its flag holds exactly this value, and Clear
					// has already hidden both.
					if(m_myitem.m_isEqs == 100)
					{
						m_isEqsIcon.color = Color.white;
					}
					if(m_myitem.m_isNew == 200)
					{
						m_NewIcon.color = Color.white;
					}
					// An empty compose-list slot deactivates its whole object in the else branch,
					// so a filled one has to reactivate it here.
					gameObject.SetActiveRecursively(true);
				}
				
				// 品阶
				if( null == m_Uirank )
				{
					m_Uirank = NGUITools.AddWidget<UISlicedSprite>(this.gameObject);
				}
				m_Uirank.atlas = GameUI.Get().m_EquipAtlas;
				if( m_Uirank.pivot != UIWidget.Pivot.Center ) 
				{
					m_Uirank.pivot = UIWidget.Pivot.Center;
					m_Uirank.transform.localPosition = new Vector3( 0.0f, 0.0f, -1.0f );
				}
				// Depth -1 draws the frame under the icon, and the 82x82 scale sizes it around the
				// icon.
				m_Uirank.depth = -1;
				m_Uirank.spriteName = Item.GetQua( (eITEMQUALITY)m_myitem.m_quality );
				m_Uirank.transform.localScale = new Vector3(82,82,1);
				m_itemIcon.GetComponent <UISprite>().spriteName = item.m_spriteName;
				string str = m_itemIcon.GetComponent <UISprite>().spriteName;
				m_itemIcon.GetComponent <UISprite>().MakePixelPerfect();
				m_itemIcon.GetComponent <UISprite>().enabled = true;
				m_itemIcon.SetActiveRecursively(true);
				m_TakeOffButton.SetActiveRecursively(false);
				isempty = false;
				m_Uirank.color			= Color.white;
				// The quality color code is prefixed to the name already written above, so NONE
				// slots end up with just the color code.
				m_itemName.text = Item.GetQualityColor( (eITEMQUALITY)m_myitem.m_quality ) + m_itemName.text;
				if(m_itemAtt != null)
				{
					m_itemAtt.color = Color.clear;
					// Only fabao slot types show the attribute line, and the other types keep it
					// transparent.
					if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO || m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA ||
					   m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB|| m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RES ||
						m_itemtype == FABAO_ITEMTYPE.DIRECTION_FABAO
						)
					{
						m_itemAtt.color = Color.green;
						switch(m_myitem.m_attr_type)
						{
							case (ushort)arrt.BP_HP:
							m_itemAtt.text = Item.GetQualityColor( (eITEMQUALITY)m_myitem.m_quality ) + GameUI.Get().GetDicText(10277);
							break;
							case (ushort)arrt.BP_ATTACK:
							m_itemAtt.text = Item.GetQualityColor( (eITEMQUALITY)m_myitem.m_quality ) + GameUI.Get().GetDicText(10278);
							break;
							case (ushort)arrt.BP_DEFENSE:
							m_itemAtt.text = Item.GetQualityColor( (eITEMQUALITY)m_myitem.m_quality ) + GameUI.Get().GetDicText(10279);
							break;
							case (ushort)arrt.BP_ANGER:
							m_itemAtt.text = Item.GetQualityColor( (eITEMQUALITY)m_myitem.m_quality ) + GameUI.Get().GetDicText(10280);
							break;
						}
						// The shown value is base plus growth times level, e.g. base 100, growth 5
						// and level 3 give " + 115".
						m_itemAtt.text += " + "+(m_myitem.m_baseValue + m_myitem.m_growValue * m_myitem.m_level).ToString();
					}
				}
				if(tipslabel != null)
				{
					tipslabel.color = Color.clear;
				}
				// The selection marker starts clear after every refresh, and the COMPOSE_USE_ITEM
				// click treats a clear marker as unselected.
				if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_USE_ITEM)
				{
					m_seclect.color = Color.clear;
					m_seclect.atlas = GameUI.Get().m_HeadsAtlas;
					m_seclect.spriteName = "selectd";
				}
			}
		}
		else
		{
			if(m_Uirank != null)
			{
				m_Uirank.color = Color.clear;
			}
			if(tipslabel != null)
			{
				// An empty slot shows a prompt chosen by its type: direction upgrade, either
				// raw-material slot, or the friend slot. Other types hide the tip.
				if(m_itemtype == FABAO_ITEMTYPE.DEST_UP_FABAO)
				{
					tipslabel.color			= Color.white;
					tipslabel.text 			= GameUI.Get().GetDicText(10486);
				}
				else if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA || m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB)
				{
					tipslabel.color		= Color.white;
					tipslabel.text  = GameUI.Get().GetDicText(10565);
				}
				else if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FRIEND)
				{
					tipslabel.color		= Color.white;
					tipslabel.text 	 	= GameUI.Get().GetDicText(10511);
				}
				else{
					tipslabel.color = Color.clear;
				}
			}
			isempty = true;
			m_myitem = null;
			m_itemIcon.SetActiveRecursively(false);
			m_TakeOffButton.SetActiveRecursively(false);
			m_itemName.text = string.Empty;
			if(m_itemAtt != null)
			{
				m_itemAtt.text = string.Empty;
			}
			// An empty compose-list entry disappears entirely instead of showing a blank frame.
			if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public void ReFresh (int parnterid = -2)
	{
		Clear();
		// This is stored after Clear, because Clear would otherwise overwrite it with -2.
		m_partnerid = parnterid;
		m_itemIcon.GetComponent <UISprite>().atlas = GameUI.Get().m_HeadsAtlas;
		// A partner is drawn only for a non-negative id in a partner-type slot. Any other case
		// shows an empty slot, with the protect-partner prompt on PROTECT_PARTNER slots.
		if(parnterid >= 0 && m_icontype == ICONTYPE.ICON_PARTNER)
		{
			m_itemIcon.SetActiveRecursively(true);
			// m_gendata being non-null is what marks the partner slot as occupied in OnClick.
			m_gendata = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid];
			m_itemIcon.GetComponent <UISprite>().spriteName = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_sHeadImg;
			string str=Item.GetQualityColor( (eITEMQUALITY)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iPinJie );
			m_itemName.text = str + GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_sName;
			m_itemIcon.GetComponent <UISprite>().MakePixelPerfect();
			// The take-off button is shown only for an occupied partner slot, and TakeOffHuFa is
			// the action tied to it.
			m_TakeOffButton.SetActiveRecursively(true);
			isempty = false;
			// 品阶
			if( null == m_Uirank )
			{
				m_Uirank = NGUITools.AddWidget<UISlicedSprite>(this.gameObject);
			}
			m_Uirank.atlas = GameUI.Get().m_EquipAtlas;
			if( m_Uirank.pivot != UIWidget.Pivot.Center ) 
			{
				m_Uirank.pivot = UIWidget.Pivot.Center;
				m_Uirank.transform.localPosition = new Vector3( 0.0f, 0.0f, -1.0f );
			}
			m_Uirank.depth = -1;
			m_Uirank.spriteName = Item.GetQua( (eITEMQUALITY)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iPinJie );
			m_Uirank.transform.localScale = new Vector3(82,82,1);
			m_Uirank.color			= Color.white;
			if(tipslabel != null)
			{
				tipslabel.color = Color.clear;
			}
		}
		else
		{
			if(m_Uirank != null)
			{
				m_Uirank.color = Color.clear;
			}
			if(tipslabel != null)
			{
				if(m_itemtype == FABAO_ITEMTYPE.PROTECT_PARTNER)
				{
					tipslabel.color			= Color.white;
					tipslabel.text 			= GameUI.Get().GetDicText(10485);
				}
				else
				{
					tipslabel.color = Color.clear;
				}
			}
			m_gendata = null;
			isempty = true;
			m_itemIcon.SetActiveRecursively(false);
			m_TakeOffButton.SetActiveRecursively(false);
			m_itemIcon.SetActiveRecursively(false);
			m_itemName.text = string.Empty;
		}
		// A partner slot never keeps a fabao item, whichever branch ran.
		m_myitem = null;
	}
	
	public void ReFreshFriend(short headid, string name)
	{
		Clear ();
		// FaBaoFirendItem passes only negative head ids here, so a negative id draws that friend.
		// A non-negative id shows the empty friend-slot prompt.
		if(headid >= 0)
		{
			m_itemIcon.GetComponent <UISprite>().color = Color.clear;
			m_itemName.color = Color.clear;
			tipslabel.color			= Color.white;
			tipslabel.text 			= GameUI.Get().GetDicText(10511);
		}
		else
		{
			m_itemIcon.GetComponent <UISprite>().atlas = GameUI.Get().m_HeadsAtlas;
			m_itemIcon.GetComponent <UISprite>().spriteName = MusterBroad.GetHeadImgName(headid);
			m_itemName.text = name;
			m_itemIcon.SetActiveRecursively(true);
			m_itemIcon.GetComponent <UISprite>().color = Color.white;
			m_itemIcon.transform.localScale = new Vector3( 64,64,1 );
			m_itemName.color = Color.white;
			tipslabel.color = Color.clear;
		}
	}
	
	
	/// <summary>
	/// Resets icon, name, markers, quality frame and cached data. The tip label and the attribute
	/// label are left for the callers to set.
	/// </summary>
	private void Clear()
	{
		if(m_isEqsIcon != null)
		{
			m_isEqsIcon.color = Color.clear;
		}
		if(m_NewIcon != null)
		{
			m_NewIcon.color = Color.clear;
		}
		m_TakeOffButton.SetActiveRecursively(false);
		m_itemIcon.SetActiveRecursively(false);
		m_itemName.text = string.Empty;
		m_partnerid = -2;
		isempty = true;
		m_myitem = null;
		m_gendata = null;
		if(m_Uirank != null)
		{
			m_Uirank.color = Color.clear;
		}
	}
	
	
	void OnClick ()
	{
		switch(m_itemtype)
		{
			// Selecting records the slot index as the protect target and stores the fabao as the
			// current selection, and the board moves its highlight to this slot.
			case FABAO_ITEMTYPE.SECLECT_FABAO://选择
				
				if(!isempty)
				{
					FaBaoManager.Get().setProtectFaBao(m_Index);
					FaBaoManager.Get ().m_currentselectFaBao = m_myitem;
					FaBaoManager.Get().m_Broad.ShowSeclect(this.gameObject);
				}
				
			break;
			case FABAO_ITEMTYPE.PROTECT_PARTNER://伙伴
			// The partner picker opens only for an empty partner slot, and the slot index is saved
			// first so the manager knows which slot to fill.
			if(m_gendata == null)
			{
				FaBaoManager.Get().m_currparnterIndex = parnterIndex;
				FaBaoManager.Get().OpenPartnerFromFaBao();
			}
			break;
			case FABAO_ITEMTYPE.DEST_UP_FABAO://卦象选择
			// The direction board opens only once a fabao has been selected, and it is keyed by
			// that fabao's item number.
			if(FaBaoManager.Get().m_currentselectFaBao != null)
			{
				FaBaoManager.Get().m_Broad.OpenDirBroad(FaBaoManager.Get().m_currentselectFaBao.m_itemNumber);
			}
			break;
			case FABAO_ITEMTYPE.PROTECT_FABAO://添加保护法宝
			break;
			case FABAO_ITEMTYPE.CAN_USE_ITEM://使用道具添加幸运值
			// With at least one item of this type in the bag, the item is used for luck. Otherwise
			// a popup offers the shop, whose second button runs GoToShop.
			int n = BagManager.Get().GetTypeItemCountInBag((int)m_myitem.m_itemNumber);
				if(n > 0)
				{	
					FaBaoManager.Get().UseItemAddLuck(m_UseItemType);
				}
				else
				{
					Deploy info = new Deploy();
					info.m_bIsFoibidOtherOperate = true;
					info.m_sCenterNotice = GameUI.Get().GetDicText(10406);
					info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
					info.m_sButText1 = GameUI.Get().GetDicText(25016);
					info.m_sButText2 = GameUI.Get ().GetDicText(10120);
					info.m_Function2 = GoToShop;
					Popbox2Manager.Get ().Show (info, true);
				}
			break;
			case FABAO_ITEMTYPE.DIRECTION_FABAO://卦象法宝
			// The clicked fabao becomes the current direction fabao, the upgrade panel is hidden,
			// and the board refreshes its direction display.
			FaBaoManager.Get().m_currentDirFao = m_myitem;
			FaBaoManager.Get().m_Broad.m_UpDirection.SetActiveRecursively(false);
			FaBaoManager.Get().m_Broad.SetCurrDirFaBao();
			break;
			case FABAO_ITEMTYPE.COMPOSE_FABAO://法宝列表
			FaBaoManager.Get().m_currentselectFaBao = m_myitem;
			FaBaoManager.Get().m_Broad.ShowSeclect(this.gameObject);
			BagItemBroad.ShowTooltip(ItemFaBaoShow.ItemFaBaoShowToItem(m_myitem), true, FaBaoManager.Get().m_Broad.gameObject);
			break;
			case FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA://合成原料1
			break;
			case FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB://合成原料2
			break;
			case FABAO_ITEMTYPE.COMPOSE_FABAO_RES://合成之后的法宝
			break;
			case FABAO_ITEMTYPE.COMPOSE_FRIEND://选择好友帮助合成
			// Choosing a helper needs both raw materials in place, and message 24033 is shown
			// otherwise.
			if(FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB == null)
			{
				ScreenFlowWordMgr.Get().Add (24033);
			}
			else
			{
				FaBaoManager.Get().m_Broad.OpenFriendBoard();
			}
			break;
			case FABAO_ITEMTYPE.COMPOSE_USE_ITEM:
			if(FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB == null)
			{
				ScreenFlowWordMgr.Get().Add (24033);
			}
			else
			{
				// The marker color is the toggle state. For example, with m_ComposePinjie 2 and
				// m_ComposeAddLuck 10, selecting sets m_ComposeItemNum[1] to 1 and adds 10 luck,
				// and a second click sets it back to 0 and removes the 10.
				if(this.m_seclect.color == Color.clear)
				{
					// The item can be selected only if the bag holds at least one, and otherwise
					// the shop popup is shown and the state is left unchanged.
					if(!CheckComposeItemNum(m_myitem.m_itemNumber))
					{
						Deploy info = new Deploy();
						info.m_bIsFoibidOtherOperate = true;
						info.m_sCenterNotice = GameUI.Get().GetDicText(10524);
						info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
						info.m_sButText1 = GameUI.Get().GetDicText(25016);
						info.m_sButText2 = GameUI.Get ().GetDicText(10120);
						info.m_Function2 = GoToShop;
						Popbox2Manager.Get ().Show (info, true);
						return;
					}
					this.m_seclect.color = Color.white;
					FaBaoManager.Get().m_UseComposeItemLuck += m_ComposeAddLuck;
					FaBaoManager.Get().m_ComposeItemNum[(int)m_ComposePinjie - 1] = 1;
				}
				else
				{
					this.m_seclect.color = Color.clear;
					FaBaoManager.Get().m_UseComposeItemLuck -= m_ComposeAddLuck;
					FaBaoManager.Get().m_ComposeItemNum[(int)m_ComposePinjie - 1] = 0;
				}
				FaBaoManager.Get().m_Broad.ComputeLuckValue();
			}
			break;
		}
	}
	
	/// <summary>
	/// Returns true when the bag count for this item number is positive.
	/// </summary>
	private bool CheckComposeItemNum(long itemNumber)
	{
		int n = 0;
		n = BagManager.Get().GetTypeItemCountInBag((int)itemNumber);
		if(n > 0)
		{	
			return true;
		}
		return false;
	}
	
	public void GoToShop(bool s)
	{
		// The bool from the popup callback is not read. The fabao panel closes before the shop
		// opens on its hot-sale tab.
		FaBaoManager.Get ().Show (false);
		ShopManager.Get ().Show (true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
	}
	
	public void TakeOffHuFa ()
	{
		// The message carries the selected fabao's guid, the slot as a one-based index
		// (parnterIndex 0 is sent as 1) and partner id 0.
		if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_partnerid] != null)
		{
			HuFaMsg msg = new HuFaMsg ();
			
			msg.i8ItemID 		= FaBaoManager.Get().m_currentselectFaBao.m_guid;
			msg.i1Index 		= (byte)(parnterIndex+1);
			msg.i4PartnerID		= 0;
			msg.Send ();
		}
	}
	
	public 	bool CheckFaBaoWhere(ItemFaBaoShow checkitem)
	{
		// Linear scan of the manager's bag-and-store list, matching each entry's guid against the
		// checked fabao's guid.
		for(int i = 0; i < FaBaoManager.Get().m_FaBaoInBagAndStroe.Count; i++)
		{	
			if((FaBaoManager.Get().m_FaBaoInBagAndStroe[i] as Item).attribute_normal.guid == checkitem.m_guid)
			{
				return true;
			}
		}
		return false;
	}
	
	private void OnDrag()
	{
		// Only compose-list entries can be dragged. The drag becomes the current selection and is
		// pushed to ItemManegerEx with icon type 200.
		if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
		{
			FaBaoManager.Get().m_currentselectFaBao = m_myitem;
			ItemManegerEx.Get().push( 200, (int)m_myitem.m_itemNumber, GameUI.Get().m_EquipAtlas, m_myitem.m_spriteName );
		}
	}
	
	private void OnDrop(GameObject dragedObj)
	{
		byte		IconType;
		int			ItemIndex;
		// The drag record is popped first, so it is consumed even when the drop below is rejected.
		// The popped values are not read.
		ItemManegerEx.Get().pop(out IconType, out ItemIndex);
		if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA)
		{
			// A drop on slot A needs a selection that is still in the bag or store, and each check
			// shows its own message and stops.
			if(FaBaoManager.Get().m_currentselectFaBao == null)
			{
				ScreenFlowWordMgr.Get ().Add (24033);
				return;
			}
			if(!CheckFaBaoWhere(FaBaoManager.Get().m_currentselectFaBao))
			{
				ScreenFlowWordMgr.Get ().Add (10512);
				return;
			}
			// Changing raw material A discards compose luck, the friend helper and all three
			// entries of the compose-item flags.
			FaBaoManager.Get().ClearComposeLuck();
			FaBaoManager.Get().ClearFriendHelp();
			for(int i = 0; i < 3;i++)
			{
				FaBaoManager.Get().m_ComposeItemNum[i] = 0;
			}
			if(FaBaoManager.Get().m_currentRawB != null)
			{
				// Dropping the fabao already in slot B moves it to A and empties B and the result,
				// so one fabao never fills both slots.
				if(FaBaoManager.Get().m_currentRawB == FaBaoManager.Get().m_currentselectFaBao)
				{
					FaBaoManager.Get().m_currentRawA = FaBaoManager.Get().m_currentselectFaBao;
					FaBaoManager.Get().m_Broad.ComposeA.GetComponent<FaBaoItemButton>().ReFresh (FaBaoManager.Get().m_currentselectFaBao);
					ItemFaBaoShow noitem = null;
					FaBaoManager.Get().m_Broad.ComposeR.GetComponent<FaBaoItemButton>().ReFresh (noitem);
					FaBaoManager.Get().m_Broad.ComposeB.GetComponent<FaBaoItemButton>().ReFresh (noitem);
					FaBaoManager.Get().m_currentRawB = null;
					FaBaoManager.Get().ClearFriendHelp();
					FaBaoManager.Get().m_Broad.ClearAddValue();
					return ;

				}
				// With mismatched quality, B and the result are emptied and the drop on A goes
				// ahead, unlike slot B, which rejects such a drop.
				if(FaBaoManager.Get().m_currentRawB.m_quality != FaBaoManager.Get().m_currentselectFaBao.m_quality)
				{
					ItemFaBaoShow noitem = null;
					FaBaoManager.Get().m_Broad.ComposeB.GetComponent<FaBaoItemButton>().ReFresh (noitem);
					FaBaoManager.Get().m_Broad.ComposeR.GetComponent<FaBaoItemButton>().ReFresh (noitem);
					FaBaoManager.Get().m_currentRawB = null;
					FaBaoManager.Get().m_currentRawR = null;
					FaBaoManager.Get().ClearFriendHelp();
					FaBaoManager.Get().m_Broad.ClearAddValue();
				}
			}
			ReFresh (FaBaoManager.Get().m_currentselectFaBao);
			// After ReFresh, m_myitem is the selected fabao, so RawA is set to the selection
			// before the board builds the result.
			FaBaoManager.Get().m_currentRawA = m_myitem;
			FaBaoManager.Get().m_Broad.CreateComposeRes();
		}
		else if(m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB)
		{
			if(FaBaoManager.Get().m_currentselectFaBao == null)
			{
				ScreenFlowWordMgr.Get ().Add (24033);
				return;
			}
			if(!CheckFaBaoWhere(FaBaoManager.Get().m_currentselectFaBao))
			{
				ScreenFlowWordMgr.Get ().Add (10512);
				return;
			}
			if(FaBaoManager.Get().m_currentRawA != null)
			{
				// Slot B rejects the fabao already in A (message 10523) and a quality different
				// from A's (10513), and it leaves A untouched.
				if(FaBaoManager.Get().m_currentRawA == FaBaoManager.Get().m_currentselectFaBao)
				{
					ScreenFlowWordMgr.Get ().Add (10523);
					return;
				}
				if(FaBaoManager.Get().m_currentRawA.m_quality != FaBaoManager.Get().m_currentselectFaBao.m_quality)
				{
					ScreenFlowWordMgr.Get ().Add (10513);
					return;
				}
			}
			FaBaoManager.Get().ClearComposeLuck();
			FaBaoManager.Get().ClearFriendHelp();
			for(int i = 0; i < 3;i++)
			{
				FaBaoManager.Get().m_ComposeItemNum[i] = 0;
			}
			ReFresh (FaBaoManager.Get().m_currentselectFaBao);
			FaBaoManager.Get().m_currentRawB = m_myitem;
			FaBaoManager.Get().m_Broad.CreateComposeRes();
		}
	}
}
