/*
 * Holds the state behind the FaBao board: the display list m_FaBaoList, compose slots A, B and R,
 * luck items and friend help. It sends LevelUpFaBaoMsg and FaBaoComposeMsg from that state. Show
 * rebuilds and sorts the list through IntegrationData before loading or toggling the board, and
 * paging moves m_currentPage by one. UseTenTimes sends one luck request and sets currTimes to 10;
 * each SendManyTime call decrements it and sends again while it stays above zero.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Network.MsgStruct;

public class FaBaoManager : UIBase
{
	static private FaBaoManager m_Manager;

	public FaBaoBroad m_Broad;
	
	
	public ArrayList m_FaBaoList = new ArrayList();
	public ArrayList m_FaBaoInBagAndStroe = new ArrayList();
	public ArrayList m_PartnerList;
	public int m_currparnterIndex = -2;
	
	public int m_currentPage = 0;
	public ItemFaBaoShow m_currentselectFaBao = null;
	public ItemFaBaoShow m_currentDirFao = null;
	
	public byte m_currAttType = 0;
	public int m_currAttValue = 0;
	
	//合成相关
	public ItemFaBaoShow m_currentRawA = null;
	public ItemFaBaoShow m_currentRawB = null;
	public ItemFaBaoShow m_currentRawR = null;	
	/// <summary>
	/// The three counts go out unchanged as m_item1, m_item2 and m_item3 of FaBaoComposeMsg.
	/// </summary>
	public int[] m_ComposeItemNum = new int[3];
	public int m_UseComposeItemLuck;
	public int m_UseComposeFriendLevel;
	/// <summary>
	/// -1 is the value every clear method resets the friend guid to, and ComposeFaBao sends it as
	/// is.
	/// </summary>
	public long m_UseComposeFriendGuid = -1;
	
	
	public int m_otherattIndex = -1;
	public ItemFaBaoShow m_newFaBao;
	public int currTimes = 0;
	public byte UseType = 0;
	
	static public FaBaoManager Get()
	{
		if( m_Manager == null )
		{
			m_Manager = new FaBaoManager();
			m_Manager.Init();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "FaBaoManager";
		m_SrcName = "FaBaoBroad";		//层级结构属性
	}
	
	public override void Show( bool isShow )
	{
		// IntegrationData runs before the board is touched, so a shown board reads a freshly
		// sorted list starting at page 0.
		if (isShow) {
			IntegrationData();
		}
		m_isOpen = isShow;
		if( !m_is_SendLoad )
		{			
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
        }
		
		if (m_Broad != null)
		{
			// Showing activates the board before Reset; hiding calls Reset first, then deactivates
			// the board and also hides the selection object.
			if(isShow)
			{
				m_Broad.gameObject.SetActiveRecursively( isShow );
				m_Broad.m_MainFaBao.SetActiveRecursively(isShow);
				m_Broad.Reset();
			}
			else
			{
				m_Broad.Reset();
				m_Broad.m_MainFaBao.SetActiveRecursively(isShow);
				m_Broad.gameObject.SetActiveRecursively( isShow );
				m_Broad.m_SelGO.SetActiveRecursively(false);
			}
		}
	}

	//清空合成数据
	public void ResetData()
	{
		// Clears slots A and B, both selections, luck and friend level, but leaves m_currentRawR,
		// m_UseComposeFriendGuid and m_ComposeItemNum as they are; ClearComposeData also resets
		// slot R and the guid.
		m_currentRawA = null;
		m_currentRawB = null;
		m_currentselectFaBao = null;
		m_currentDirFao = null;	
		
		m_UseComposeItemLuck = 0;
		m_UseComposeFriendLevel = 0;		
	}

	//整理列表
	public void IntegrationData()
	{
		// Collects items of type ITEM_EQUEU from item lists 1 and 2 into baglist and
		// m_FaBaoInBagAndStroe, and collects index 4 of the player's and each general's equipment
		// list into genllist. Each list only contributes an index 4 entry when it has more than
		// four entries.
		m_newFaBao = null;
		ArrayList baglist ;
		ArrayList genllist;
		genllist = new ArrayList();
		baglist = new ArrayList();
		genllist.Clear();
		baglist.Clear();
		m_FaBaoInBagAndStroe.Clear();
		foreach(var one in GameMain.m_sGameMain.m_Me.m_ItemList[1])
		{
			if(((Item)one).attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				baglist.Add(one);
				m_FaBaoInBagAndStroe.Add(one);
			}
		}
		foreach(var one in GameMain.m_sGameMain.m_Me.m_ItemList[2])
		{
			if(((Item)one).attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				baglist.Add(one);
				m_FaBaoInBagAndStroe.Add(one);
			}
		}
		if(GameMain.m_sGameMain.m_Me.m_ItemList[0].Count > 4)
		{
			genllist.Add(GameMain.m_sGameMain.m_Me.m_ItemList[0][4]);
		}
		Dictionary<int,DataGeneral> m_dic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
		foreach(var one in m_dic.Keys)
		{
			if(m_dic[one].m_EquipList.Count > 4)
			{
				genllist.Add(m_dic[one].m_EquipList[4]);
			}
		}
		// Each entry starts with m_isEqs 100. A guid match in genllist refreshes the entry from
		// that item, while a match in baglist also drops m_isEqs to 0, so matched-in-genllist and
		// unmatched entries both keep 100. One loop walks both lists up to the longer length.
		for(int i=0;i<m_FaBaoList.Count;i++)
		{
			((ItemFaBaoShow)m_FaBaoList[i]).m_isEqs = 100;
			for(int j=0;j<baglist.Count || j<genllist.Count;j++)
			{
				if(j < genllist.Count && ((ItemFaBaoShow)m_FaBaoList[i]).m_guid == ((Item)genllist[j]).attribute_normal.guid)
				{
					((ItemFaBaoShow)m_FaBaoList[i]).EqsEqualItem((Item)genllist[j]);
					((ItemFaBaoShow)m_FaBaoList[i]).InitToEqs();
				}
				if(j < baglist.Count && ((ItemFaBaoShow)m_FaBaoList[i]).m_guid == ((Item)baglist[j]).attribute_normal.guid)
				{
					((ItemFaBaoShow)m_FaBaoList[i]).EqsEqualItem((Item)baglist[j]);
					((ItemFaBaoShow)m_FaBaoList[i]).InitToEqs();
					((ItemFaBaoShow)m_FaBaoList[i]).m_isEqs = 0;
				}
			}
		}
		int newoldQuail = 0;
		int newoldQuail2 = 0;
		// Bubble sort, descending, on the key max(m_quality, m_isEqs, m_isNew). An entry with
		// m_isEqs 100 keys at 100 or more and comes before a bag entry with quality 5 and m_isNew
		// 0, whose key is 5.
		for(int i = 0; i<m_FaBaoList.Count ; i++)
		{
			for(int j = 0; j < m_FaBaoList.Count - 1; j++)
			{
				newoldQuail = ((ItemFaBaoShow)m_FaBaoList[j]).m_quality > ((ItemFaBaoShow)m_FaBaoList[j]).m_isEqs ? ((ItemFaBaoShow)m_FaBaoList[j]).m_quality : ((ItemFaBaoShow)m_FaBaoList[j]).m_isEqs;
				newoldQuail = newoldQuail > ((ItemFaBaoShow)m_FaBaoList[j]).m_isNew ? newoldQuail : ((ItemFaBaoShow)m_FaBaoList[j]).m_isNew;
				newoldQuail2 =  ((ItemFaBaoShow)m_FaBaoList[j+1]).m_quality > ((ItemFaBaoShow)m_FaBaoList[j+1]).m_isEqs ? ((ItemFaBaoShow)m_FaBaoList[j+1]).m_quality : ((ItemFaBaoShow)m_FaBaoList[j+1]).m_isEqs;
				newoldQuail2 = newoldQuail2 > ((ItemFaBaoShow)m_FaBaoList[j+1]).m_isNew ? newoldQuail2 : ((ItemFaBaoShow)m_FaBaoList[j+1]).m_isNew;

				if(newoldQuail < newoldQuail2)
				{
					ItemFaBaoShow temp = (ItemFaBaoShow)m_FaBaoList[j];
					m_FaBaoList[j] = m_FaBaoList[j+1];
					m_FaBaoList[j+1] = temp;
				} 				
			}
		}
		m_currentPage = 0;
	}

	public void setPage()
	{
	}

	public void nextFaobao()
	{
		// The page never rises above Count - 4: with 10 entries it stops at 6, and with four or
		// fewer it never advances.
		if(m_currentPage < m_FaBaoList.Count - 4)
		{
			m_currentPage++;			
			m_Broad.UpPageData();
			m_Broad.m_SelGO.SetActiveRecursively(false);
		}
	}

	public void previousFaobao()
	{
		if(m_currentPage > 0)
		{
			m_currentPage--;			
			m_Broad.UpPageData();
			m_Broad.m_SelGO.SetActiveRecursively(false);
		}
	}
	
	
	public void setProtectFaBao(int index)
	{
		m_Broad.SetProtectFaBao(index);
	}
	
	public void OpenPartnerFromFaBao()
	{
		if(m_currentselectFaBao == null)
		{
			return ;
		}
		GeneralManager.Get().Show(true,EM_OPENTYPE.OPEN_HUFA);
	}

	public void UpdataProjectPartner()
	{
		if(m_Broad != null)
        {	
			m_Broad.UpDataHuFaBroad();
		}
	}

	public void TakeOffProjectPartner()
	{		
	}
	
	public void OpenUpDir()
	{
		if(m_currentselectFaBao == null)
		{
			return ;
		}
		m_Broad.m_UpDirection.SetActiveRecursively(true);
     }
	
	public void UseItemAddLuck(byte UseItmeType)
	{
		// Both the selected FaBao and the target must be set; otherwise a flowing notice is shown
		// and no message is sent.
		if(m_currentselectFaBao == null || m_currentDirFao == null)
		{
			ScreenFlowWordMgr.Get().Add(10487);
			return ;
		}
		new LevelUpFaBaoMsg()
		{
			guid = m_currentselectFaBao.m_guid,
			destitemnumber = (int)m_currentDirFao.m_itemNumber,
			useitemtype = UseItmeType
		}.Send();
	}
	
	
	
	public string GetNewAttText(short type)
	{
		// Type 0 returns the literal "none", and any type not listed below returns null.
		if(type == 0)
		{
			return "none";
		};
		string returnv = null;
		switch((BpTrumpExtraAddAttr)type)
		{
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_SHIXUE:
			returnv = GameUI.Get().GetDicText(10380);
			break;;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_SHENYOU:
			returnv = GameUI.Get().GetDicText(10381);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_POZHU:
			returnv = GameUI.Get().GetDicText(10382);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_HOUPU:
			returnv = GameUI.Get().GetDicText(10383);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_POFANG:
			returnv = GameUI.Get().GetDicText(10384);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_CHAIZHAO:
			returnv = GameUI.Get().GetDicText(10385);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_WEIYA:
			returnv = GameUI.Get().GetDicText(10386);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JINGHUN:
			returnv = GameUI.Get().GetDicText(10387);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JIYUN:
			returnv = GameUI.Get().GetDicText(10388);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_MIAOSHA:
			returnv = GameUI.Get().GetDicText(10389);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_GANGTI:
			returnv = GameUI.Get().GetDicText(10390);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_FENGMANG:
			returnv = GameUI.Get().GetDicText(10391);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_TAOHUI:
			returnv = GameUI.Get().GetDicText(10392);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JINGTIAN:
			returnv = GameUI.Get().GetDicText(10393);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_MIAOYIN:
			returnv = GameUI.Get().GetDicText(10394);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_PUDU:
			returnv = GameUI.Get().GetDicText(10395);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_YUANZHENG:
			returnv = GameUI.Get().GetDicText(10396);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_GUANGSHI:
			returnv = GameUI.Get().GetDicText(10397);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_XIAOYAO:
			returnv = GameUI.Get().GetDicText(10398);
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_CHUZHI:
			returnv = GameUI.Get().GetDicText(10399);
			break;
		}
		return returnv;
	}
	
	public void ClearComposeLuck()
	{
		m_UseComposeItemLuck = 0;
		m_UseComposeFriendLevel = 0;
		m_UseComposeFriendGuid = -1;
		// Clearing the label colour makes the luck value invisible without changing its text.
		m_Broad.m_ComposeLuckValue.color = Color.clear;
		m_Broad.ClearAddValue();
	}

	public void ComposeFaBao()
	{
		// Both raw slots must be filled before a compose request is sent; slot R is not required.
		if(m_currentRawA == null || m_currentRawB == null)
		{
			ScreenFlowWordMgr.Get().Add(24033);
			return ;
		}
		new FaBaoComposeMsg()
		{
			m_FaBaoA = m_currentRawA.m_guid,
			m_FaBaoB = m_currentRawB.m_guid,
			m_item1 =  m_ComposeItemNum[0],
			m_item2 = m_ComposeItemNum[1],
			m_item3 = m_ComposeItemNum[2],
			m_friendguid = m_UseComposeFriendGuid			
		}.Send();
	}
	
	public void ComposeFaBaoCallBack()
	{
		ScreenFlowWordMgr.Get().Add(10514);
		m_currentselectFaBao = null;
		m_currentRawA = null;
		m_currentRawB = null;
	}

	public void ClearComposeData()
	{
		m_currentRawA = null;
		m_currentRawB = null;
		m_currentRawR = null;
		m_UseComposeFriendGuid = -1;
		m_UseComposeItemLuck = 0;
		m_Broad.ResetCompose();
		ClearComposeLuck();
	}
	
	public void ClearFriendHelp()
	{
		m_UseComposeFriendLevel = 0;
		m_UseComposeFriendGuid = -1;
		m_Broad.ClearFriendHelp();
	}

	public void UseTenTimes(byte type)
	{
		// Ten uses require at least ten of the chosen upgrade item in the bag; otherwise a popup
		// offers the shop through GoToToShop.
		if(BagManager.Get().GetTypeItemCountInBag((int)m_Broad.m_UpItemlist[(int)type].GetComponent<FaBaoItemButton>().m_myitem.m_itemNumber) < 10)
		{
			Deploy a = new Deploy();
			a.m_bIsFoibidOtherOperate = true;
			a.m_sCenterNotice = GameUI.Get().GetDicText(10406);
			a.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			
			a.m_sButText1 = GameUI.Get().GetDicText(25016);
			a.m_sButText2 = GameUI.Get().GetDicText(10120);
			
			a.m_Function2 = this.GoToToShop;
			Popbox2Manager.Get().Show(a);
		}
		else 
		{
			UseType =  type;
			currTimes = 10;
			// The request type is the button index plus one, so type 0 sends useitemtype 1. This
			// sends the first of the ten requests.
			UseItemAddLuck((byte)(UseType+1));
		}			
	}

	void GoToToShop(bool s)
	{
		Get().Show(false);
		ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
	}
			
	public void SendManyTime()
	{
		// Counting down from 10 after the first send, this sends 9 more with the mask object
		// shown, then resets to 0 and hides the mask.
		currTimes--;
		if(Get().currTimes > 0)
		{
			m_Broad.m_MaskObj.SetActiveRecursively(true);
			UseItemAddLuck((byte)(UseType+1));
		}
		else
		{
			currTimes = 0;
			m_Broad.m_MaskObj.SetActiveRecursively(false);
		}
	}
}
