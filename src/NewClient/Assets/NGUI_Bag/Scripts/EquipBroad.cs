/*
 * Drives the two panels of the equipment window: strengthening (QiangHua) and refining (LianHua)
 * of the item chosen in a bag slot. Start finds the labels, loads the config tables, registers
 * with EquipManager and the newcomer guide, then calls Clear, which refreshes both panels empty.
 * Refresh rebuilds the strengthen panel first, which sets m_TargetItem from m_TargetBagItemBroad,
 * and then the refine panel, which reads that item. On the refine panel, clicks on material slots
 * and on the yuanbao slot add to m_ItemClickCount and move m_CurCostValue toward m_NeedValue, and
 * DealClickLianHua sends the clicked counts to the server. Strengthening sends one message per
 * request, with option flags read from the enabled state of two checkmark sprites, and Update
 * watches sprite frame names to end the effect animations.
 */
using UnityEngine;
using System.Collections;

public class EquipBroad : MonoBehaviour {
	
	public GameObject m_QiangHuaPanel;//强化面板
	private UILabel m_QiangHuaQianLabel;//强化前
	private UILabel m_QiangHuaHouLabel;//强化后
	private UILabel m_LianHuaQianLabel;//精炼前
	private UILabel m_LianHuaHouLabel;//精炼后
	private UILabel m_costLabel;//花费
	private UILabel m_goldLabel;//拥有
	/// <summary>
	/// Its enabled state is the return-money checkmark: the strengthen messages send 1 when it is
	/// enabled and 0 when it is not.
	/// </summary>
	private UISprite m_ReturnMoneySprite;//强化类型
	/// <summary>
	/// Enabled state is the fast-strengthen checkmark; it is sent the same way as the return-money
	/// flag.
	/// </summary>
	private UISprite m_FastQiangHuaSprite;
	private bool m_QiangHuaReturnMoneyType = false;//是否返还金币
	private bool m_QiangHuaFastType =false;//快速强化
	/// <summary>
	/// Row key is the current strengthen level; the columns come from GetReturnDis and GetFastDis
	/// for the item's quality.
	/// </summary>
	private Table m_VipUpgradeCostTable;//vip对应level增加
	private UILabel m_ReturnMoneyTypeLabel;
	private UILabel m_FastTypeLabel;

	public Item m_TargetItem = null;//装备  
	public BagItemBroad m_TargetBagItemBroad = null;
	
	public GameObject m_LianHuaPanel;//精炼面板
	public GameObject m_ProgressBar;//进度条
	public GameObject[] m_ItemPanel;//材料面板
	
	private UISprite m_CurPinJieSprite;//当前品阶
	private UISprite m_TargetPinJieSprite;//目标品阶
	
	/// <summary>
	/// Slots 0 to 5 hold refine materials; the last slot, index 6, is filled with the player's
	/// yuanbao count and is priced separately.
	/// </summary>
	private int m_CostItemTypeNum = 7;//消耗面板数目（0.1.2.3.4.5.6  金币）
	
	private UILabel m_CostItemName;//消耗材料姓名
	private UILabel m_CostMoneyLabel;//当前玩家金钱
	private UILabel m_ProgressBarLabel;//进度条值
	private UILabel m_remainMoneyLabel;//剩余金币
	
	//true可精炼 false 不可进行精炼
	private bool m_IsCanJingLian = false;
	
	//材料物品的原有值
	private int[] m_OriginalItemCount;
	
	//材料物品的点击获取值
	private int[] m_ItemClickCount;
	
	//精炼 品阶材料值
	private float m_CurCostValue = 0;
	
	//此装备需要的值	
	private float m_NeedValue = 0;
	
	//进度条控件
	private UISlider m_ProgressBarSlider;

	//强化表
	private Table m_EquipUpdate;
	
	//精炼表
	private Table m_EquipRefine;

	/// <summary>
	/// Scratch vector: it is the label scale in the material slots, and Start briefly reuses it as
	/// a local position.
	/// </summary>
	private Vector3 m_TempVector3 = new Vector3(16, 18, 1);
	
	public GameObject m_SelectGO;//选中标记的gameobject
	
	public GameObject m_LianhuaSpriteAni;//代表图片上有一个4帧的精炼动画
	
	public GameObject m_QiangHuaSpriteAni;//强化图片上有一个动画
	
	public GameObject m_SelectItemAniGO;//item选择后要播放的动画
	
	/// <summary>
	/// Counts loops of the refine effect; Update hides the effect after the third loop.
	/// </summary>
	private int m_AniPlayNum;//图片播放的次数

	//装备升级数据
	private int[,] m_EquipUpGradeDatas; 

	//最大级数
	private int m_MaxLevel;
	
	/// <summary>
	/// Row key is the item quality as an int; column "price" is the yuanbao cost per progress
	/// point.
	/// </summary>
	private Table m_yuanbaorefineTable;

	//炼化要花费的元宝
	private float m_LianHuaCostYuanBao = 0;
	
	//炼化元宝 炼化进度
	private float m_CostYuanBaoLianHuaPoint = 0;
	
	//炼化消耗元宝的总数
	private int m_LianHuaSumCostYuanBao = 0;
	
	/// <summary>
	/// Progress points bought with yuanbao since the last refine refresh, summed after truncation
	/// to int.
	/// </summary>
	private int m_LianHuaSumYuanBaoPoint = 0;
	
	/// <summary>
	/// The order matters: the arrays and tables are set up before Clear, because Clear indexes the
	/// arrays and calls Refresh, which writes to the labels found here.
	/// </summary>
	void Start () {
		
		// Registers this board so EquipManager can reach it.
		EquipManager.Get().m_EquipBroad = this;
		m_QiangHuaQianLabel = m_QiangHuaPanel.transform.FindChild("QiangHuaQianLabel").GetComponent<UILabel>();
		m_QiangHuaHouLabel = m_QiangHuaPanel.transform.FindChild("QiangHuaHouLabel").GetComponent<UILabel>();
		m_costLabel = m_QiangHuaPanel.transform.FindChild("CostLabel").GetComponent<UILabel>();
		m_goldLabel = m_QiangHuaPanel.transform.FindChild("GoldLabel").GetComponent<UILabel>();
		m_FastQiangHuaSprite = m_QiangHuaPanel.transform.FindChild("FastType/duigou").GetComponent<UISprite>();
		m_ReturnMoneySprite= m_QiangHuaPanel.transform.FindChild("ReturnMoneyType/duigou").GetComponent<UISprite>();
		
		m_LianHuaQianLabel = m_LianHuaPanel.transform.FindChild("LianHuaQianLabel").GetComponent<UILabel>();
		m_LianHuaHouLabel = m_LianHuaPanel.transform.FindChild("LianHuaHouLabel").GetComponent<UILabel>();
		
		m_CurPinJieSprite = m_LianHuaPanel.transform.FindChild("CurPinJie").GetComponent<UISprite>();
		m_TargetPinJieSprite = m_LianHuaPanel.transform.FindChild("TargetPinJie").GetComponent<UISprite>();
		
		m_CostItemName = m_LianHuaPanel.transform.FindChild("CostItemLabel").GetComponent<UILabel>();
		m_CostMoneyLabel = m_LianHuaPanel.transform.FindChild("CostMoneyLabel").GetComponent<UILabel>();
		
		m_ProgressBarLabel = m_ProgressBar.transform.FindChild("Label").GetComponent<UILabel>();
		m_ProgressBarSlider = m_ProgressBar.GetComponent<UISlider>();
		m_remainMoneyLabel = m_LianHuaPanel.transform.FindChild("BgPanel/remainMoneyLabel").GetComponent<UILabel>();
		m_ReturnMoneyTypeLabel = m_QiangHuaPanel.transform.FindChild("ReturnMoneyType/Label").GetComponent<UILabel>();
		m_FastTypeLabel = m_QiangHuaPanel.transform.FindChild("FastType/Label").GetComponent<UILabel>();
		
		m_VipUpgradeCostTable = TableManager.Get().GetTableFrom("vipupgradecost");
		
		GameUI.Get().SetPublicBg(m_QiangHuaPanel.transform.FindChild("BgPanel/PublicBgPanel"));
		GameUI.Get().SetPublicBg(m_LianHuaPanel.transform.FindChild("BgPanel/PublicBgPanel"));
		//设置字体大小颜色
		SetFont();
	
	   	//初始化
		m_OriginalItemCount = new int[m_CostItemTypeNum];
	   	// Both arrays hold one entry per slot, material slots and the yuanbao slot alike.
	   	m_ItemClickCount = new int[m_CostItemTypeNum];
		
		m_EquipUpdate = TableManager.Get().GetTableFrom("equipupgrade");
		
		// Must follow the load of m_EquipUpdate, because it reads every row of that table.
		InitEquipUpgradeDatas();
		
		m_EquipRefine = TableManager.Get().GetTableFrom("equiprefine");
		
		m_yuanbaorefineTable = TableManager.Get().GetTableFrom("yuanbaorefine");
	    
		m_TempVector3 = new Vector3(16,18,1);
		
		// The max hero level also caps strengthening: at or above it the panel shows no next value
		// and no cost.
		m_MaxLevel = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("MaxHeroLv","Value"));
		
		Clear();
		// When the role board exists, this window is moved under its "Tag" child at local position
		// (2,0,0).
		if (RoleManager.Get().m_Broad != null)
		{
			this.gameObject.transform.parent = RoleManager.Get().m_Broad.transform.FindChild("Tag");
			m_TempVector3.x = 2;
			m_TempVector3.y = 0;
			m_TempVector3.z = 0;
			this.gameObject.transform.localPosition = m_TempVector3;
		}

		// Restores the value used as label scale, since the position above overwrote it.
		m_TempVector3.x = 16;
		m_TempVector3.y = 18;
		m_TempVector3.z = 1;
		
		EquipManager.Get().m_BoxCollider = transform.FindChild("BoxCollider").GetComponent<BoxCollider>();
		
		//强化流程
		NewComerGuideManager.Get().m_Dic[12].Add(4,transform.FindChild("QiangHuaPanel/QiangHuaButton").gameObject);
		
		//装备
		NewComerGuideManager.Get().m_Dic[22].Add(5,transform.FindChild("QiangHuaPanel/QiangHuaButton").gameObject);
		//坐骑
		NewComerGuideManager.Get().m_Dic[24].Add(5,transform.FindChild("QiangHuaPanel/QiangHuaButton").gameObject);
		//精炼
		NewComerGuideManager.Get().m_Dic[26].Add(5,transform.FindChild("LianHuaPanel/CaiLiaoPanel/ItemPanel1").gameObject);
		// Registers the strengthen and refine buttons and the first material slot as targets of
		// newcomer guide steps.
		NewComerGuideManager.Get().m_Dic[26].Add(7,transform.FindChild("LianHuaPanel/LianHuaButton").gameObject);
		
		//隐藏加速勾
		m_FastQiangHuaSprite.enabled = false;
		
		// The return-money checkmark starts on only for players whose VIP level reaches
		// EquipManager's threshold.
		if(GameMain.m_sGameMain.m_Me.GetVipLv()>=EquipManager.Get().m_VipPassLevel)
		{
			m_ReturnMoneySprite.enabled = true;
		}
		else
		{
			m_ReturnMoneySprite.enabled = false;
		}
		
		EquipManager.Get().Show(true);
		
	}
	
	/// <summary>
	/// Scene type 0 shows the strengthen panel; any other value shows the refine panel.
	/// </summary>
	public void ShowScene()
	{
		if(EquipManager.Get().m_ShowSceneType==0)
		{
			ShowQiangHua();
		}
		else
		{
			ShowLianHua();
		}
	}
	
	/// <summary>
	/// Broadcasts to every child; DontRequireReceiver lets children without a SetLabel or
	/// SetLabelSize handler be skipped without an error.
	/// </summary>
	void SetFont()
	{
		//设置字体类型
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		//设置字体大小
		gameObject.BroadcastMessage("SetLabelSize",22, SendMessageOptions.DontRequireReceiver);		
	}

	/// <summary>
	/// Drops the selection, zeroes the click bookkeeping, hides the markers and effects, then
	/// refreshes so both panels show the empty state.
	/// </summary>
	public void Clear()
	{
		for(int i=0;i<m_CostItemTypeNum;i++)
		{
			m_OriginalItemCount[i] = 0;
			m_ItemClickCount[i] = 0;
		}
		
		ClearClickAni();
		ClearClickItemAniGO();
		
		ClearBoomAni();
		
		m_TargetBagItemBroad = null;
		
		m_TargetItem = null;
		m_LianHuaCostYuanBao = 0;
		m_CostYuanBaoLianHuaPoint = 0;		
		Refresh();
	}
	
	/// <summary>
	/// Creates the selection marker on first use, then parents it to the selected slot;
	/// m_TargetBagItemBroad must be set, which is why Update checks it before calling.
	/// </summary>
	public void SetSelectGO()
	{
		if (m_SelectGO == null)
		{
			m_SelectGO = SelectAnimation.Get().CreateSelcetObj();
		}
		
		if (m_SelectGO != null)
		{
			m_SelectGO.transform.parent = m_TargetBagItemBroad.gameObject.transform;
			m_SelectGO.transform.localScale = Vector3.one;
			m_SelectGO.transform.localPosition = new Vector3(0,0,-2);
		}
	}
	
	/// <summary>
	/// Hides the marker by scaling it to zero, so the same object can be reused.
	/// </summary>
	public void ClearClickAni()
	{
		if (m_SelectGO != null)
		{
			m_SelectGO.transform.localScale = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Same pattern as SetSelectGO, but with a separate marker placed on a material slot.
	/// </summary>
	public void SetItemAniGO(GameObject parent)
	{
		if (m_SelectItemAniGO == null)
		{
			m_SelectItemAniGO = SelectAnimation.Get().CreateSelcetObj();
		}
		
		if (m_SelectItemAniGO != null)
		{
			m_SelectItemAniGO.transform.parent = parent.transform;
			m_SelectItemAniGO.transform.localScale = Vector3.one;
			m_SelectItemAniGO.transform.localPosition = new Vector3(0,0,-2);
		}
	}
	
	/// <summary>
	/// Only hides the marker while it is at full scale.
	/// </summary>
	public void ClearClickItemAniGO()
	{
		if (m_SelectItemAniGO != null && m_SelectItemAniGO.transform.localScale == Vector3.one)
		{
			m_SelectItemAniGO.transform.localScale = Vector3.zero;
		}
	}
	
	public void Refresh()
	{
		//刷新强化面板信息
		RefreshQiangHuaInfoPanel();
		
		//刷新精炼面板信息
		RefreshLianHuaInfoPanel();
		
	}
	
	/// <summary>
	/// Shows the first attribute as base + grow × level; for example base 10, grow 3, level 4 gives
	/// "+22" now and "+25" after one more level.
	/// </summary>
	public void RefreshQiangHuaInfoPanel()
	{
		if (m_TargetBagItemBroad != null)
		{
			m_TargetItem = m_TargetBagItemBroad.GetThisItem();
		}
		else
		{
			m_TargetItem = null;
		}
		if (m_TargetItem != null)
		{				
			if (m_TargetItem.attribute_equ.attrList != null && m_TargetItem.attribute_equ.attrList.Count != 0)//魔装只有进化查看附魔属性
			{
				
				m_QiangHuaQianLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)m_TargetItem.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).baseValue + ((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue * m_TargetItem.attribute_equ.intensifyLevel);
				m_goldLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold.ToString();
				
				//满级
				if(m_TargetItem.attribute_equ.intensifyLevel<m_MaxLevel)
				{
					m_QiangHuaHouLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)m_TargetItem.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).baseValue + ((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue * (1 + m_TargetItem.attribute_equ.intensifyLevel));
					// Cost comes from the equipupgrade row keyed by the current level, in the
					// column picked by GetQuaString.
					m_costLabel.text = m_EquipUpdate.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(),GetQuaString(m_TargetItem.attribute_normal.itemQuality));
					m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012),m_VipUpgradeCostTable.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(),GetReturnDis(m_TargetItem.attribute_normal.itemQuality)));
					m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013),m_VipUpgradeCostTable.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(),GetFastDis(m_TargetItem.attribute_normal.itemQuality)));
				}
				else
				{
					// At max level there is nothing to preview, so the after and cost labels go
					// blank and both options show "-".
					m_QiangHuaHouLabel.text = string.Empty;
					m_costLabel.text = string.Empty;
					m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012),"-");
					m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013),"-");
				}
		   }
		}
		else
		{
			
			m_QiangHuaQianLabel.text = string.Empty;
			m_QiangHuaHouLabel.text = string.Empty;
			m_costLabel.text = string.Empty;
			m_goldLabel.text = string.Empty;	
			m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012),"-");
			m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013),"-");
		}
		
		// Runs after both branches, so VIP players always see dictionary text 15014 on the
		// return-money option.
		if(GameMain.m_sGameMain.m_Me.GetVipLv()>=EquipManager.Get().m_VipPassLevel)
		{
			m_ReturnMoneyTypeLabel.text =GameUI.Get().GetDicText(15014);
		}
		
	}
	
	/// <summary>
	/// Maps quality to an equipupgrade column: green is rank2, blue rank3, violet rank4, orange
	/// rank5, yellow rank6, red rank7, and any other quality is rank1.
	/// </summary>
	string GetQuaString(eITEMQUALITY e)
	{
		switch(e)
		{
		case eITEMQUALITY.ITEM_BLUE:
			return "rank3Cost";
		case eITEMQUALITY.ITEM_GREEN:
			return "rank2Cost";
		case eITEMQUALITY.ITEM_VIOLET:
			return "rank4Cost";
		case eITEMQUALITY.ITEM_ORANGE:
			return "rank5Cost";
		case eITEMQUALITY.ITEM_YELLOW:
			return "rank6Cost";
		case eITEMQUALITY.ITEM_RED:
			return "rank7Cost";
		default:
			return "rank1Cost";
		}
	}
	
	/// <summary>
	/// Column index into m_EquipUpGradeDatas; GetQuaInt(e)+1 equals the rank number used by
	/// GetQuaString(e), matching how InitEquipUpgradeDatas fills column j from "rank(j+1)Cost".
	/// </summary>
	int GetQuaInt(eITEMQUALITY e)
	{
		switch(e)
		{
		case eITEMQUALITY.ITEM_BLUE:
			return 2;
		case eITEMQUALITY.ITEM_GREEN:
			return 1;
		case eITEMQUALITY.ITEM_VIOLET:
			return 3;
		case eITEMQUALITY.ITEM_ORANGE:
			return 4;
		case eITEMQUALITY.ITEM_YELLOW:
			return 5;
		case eITEMQUALITY.ITEM_RED:
			return 6;
		default:
			return 0;
		}
	}
	
	//发送强化物品消息
	void DealQiangHua(int param)
	{
		// Checks run in order: an item is selected, the map is not a battleground, and the
		// strengthen level is below the player level; for example a level-30 player cannot
		// strengthen an item already at 30.
		if (m_TargetItem == null)
		{
			ScreenFlowWordMgr.Get().Add(24019);//请先选择要强化的物品
			return;
		}
		
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND || GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(24025);//不可强化
			return;
		}
		
		if(m_TargetItem.attribute_equ.intensifyLevel>=GameMain.m_sGameMain.m_Me.GetLevel())
		{
			ScreenFlowWordMgr.Get().Add(24016);//请先提高人物等级
			return;
		}
		
		// The pay type is passed through from param, and each option flag is 1 while its checkmark
		// sprite is enabled.
		new SendNM_SPC_INTENSIFYITEM()
		{
			m_itemGuid = m_TargetItem.attribute_normal.guid,
			m_paytype = (byte)param,
			m_ReturnMoneyType = (byte)((m_ReturnMoneySprite.enabled == true)?1:0),
			m_FastType = (byte)((m_FastQiangHuaSprite.enabled == true)?1:0),
		}.Send();
		
	}
	
	/// <summary>
	/// Sends the same request with pay type 0, checking only that an item is selected; it then
	/// bumps EquipManager's repeat counter and restarts its timer, which paces the repeated sends.
	/// </summary>
	void ContinueSendQiangHuaMsg()
	{
		if (m_TargetItem != null)
		{
			SendNM_SPC_INTENSIFYITEM msg_CommonUse = new SendNM_SPC_INTENSIFYITEM();
			
			msg_CommonUse.m_itemGuid = m_TargetItem.attribute_normal.guid;
			
			//0-代表金钱
			msg_CommonUse.m_paytype = 0;
			
			msg_CommonUse.m_ReturnMoneyType = (byte)((m_ReturnMoneySprite.enabled == true)?1:0);
			msg_CommonUse.m_FastType = (byte)((m_FastQiangHuaSprite.enabled == true)?1:0);
			
			msg_CommonUse.Send();
			
			EquipManager.Get().m_ContinueQiangHuaNum++;
			EquipManager.Get().m_ContinueSendMsgSpaceTimer.Reset();
			EquipManager.Get().m_ContinueSendMsgSpaceTimer.Start();
		}
	}


	/// <summary>
	/// Resets the progress value and the yuanbao sums; it relies on RefreshQiangHuaInfoPanel having
	/// just set m_TargetItem.
	/// </summary>
	public void RefreshLianHuaInfoPanel()
	{
		m_CurCostValue = 0;
		m_LianHuaSumCostYuanBao = 0;
		m_LianHuaSumYuanBaoPoint = 0;
		if (m_TargetItem != null)
		{
			// A magic-key item worn in an equip slot gets no refine view: the quality sprites are
			// hidden and the panel is cleared.
			if (m_TargetBagItemBroad.m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY && m_TargetBagItemBroad.m_broadType == eBroadType.WHERE_EQUIP)
			{
				//魔纹装身上的时候
				m_CurPinJieSprite.alpha = 0;
				m_TargetPinJieSprite.alpha = 0;	
				ClearLianHuaPanel();
				return;
			}
			
			//装备目前的品阶
			m_CurPinJieSprite.spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality);
			
			// Refining is still possible while the quality, as an int, is below the item's
			// jinglianmaxlevel; otherwise the target sprite just repeats the current quality.
			if ((int)m_TargetItem.attribute_normal.itemQuality < m_TargetItem.attribute_equ.jinglianmaxlevel) {
				
				
				if (m_TargetItem.attribute_equ.attrList != null && m_TargetItem.attribute_equ.attrList.Count != 0)//魔装只有进化查看附魔属性
				{
					// Progress starts from the value stored on the item, so earlier refines carry
					// over.
					m_CurCostValue = m_TargetItem.attribute_equ.lianHuaProgressValue;
					
					//获取后为0,1,2,3,4品阶,应+1获取下一品阶3,4,5,6,7
					m_TargetPinJieSprite.spriteName = Item.GetQua((eITEMQUALITY)((int)m_TargetItem.attribute_normal.itemQuality + 1));

					m_CostItemName.text = Item.GetItem(m_TargetItem.attribute_equ.jingliancastid).attribute_normal.name;
					
					//获取目前升级等级
					int curLevel = m_TargetItem.attribute_equ.intensifyLevel;
					m_CostMoneyLabel.text = GetLianHuaCostMoney(curLevel,m_TargetItem.attribute_normal.itemQuality);
					m_remainMoneyLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold.ToString();

					//此装备需要的值
					m_NeedValue = System.Convert.ToInt64((m_EquipRefine.GetIniData(((int)(m_TargetItem.attribute_normal.itemQuality)).ToString(),"Exp")));
					m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
					
					// The slider is capped at 1; for example 40/100 gives 0.4, and 150/100 gives
					// 1.
					m_ProgressBarSlider.sliderValue = ((float)(m_CurCostValue) / m_NeedValue >= 1) ? 1 : (float)(m_CurCostValue) / m_NeedValue;
					
					
					m_LianHuaQianLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)m_TargetItem.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).baseValue + ((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue * m_TargetItem.attribute_equ.intensifyLevel);

					// The item one number above is read as the next quality; its first attribute
					// is shown at the current strengthen level.
					Item nextItem = Item.GetItem((int)(m_TargetItem.attribute_normal.itemNumber + 1));
			
					if (nextItem.attribute_equ.attrList != null && nextItem.attribute_equ.attrList.Count != 0)//魔装只有进化查看附魔属性
					{
						m_LianHuaHouLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)((subAttr)nextItem.attribute_equ.attrList[0]).attr_type) + "[00FF00]+" + (((subAttr)nextItem.attribute_equ.attrList[0]).baseValue + ((subAttr)nextItem.attribute_equ.attrList[0]).growValue * m_TargetItem.attribute_equ.intensifyLevel);
					}
				}
		
			}
			else {
				//装备现在的品阶
				m_TargetPinJieSprite.spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality);
				ClearLianHuaPanel();
			}

			// Rounds the material id down to a multiple of ten, for example 1234 to 1230; slot i
			// then shows item costType + i.
			int costType = m_TargetItem.attribute_equ.jingliancastid / 10 * 10;
			//刷新材料面板
			Item temp_item;
			{
				for(int i= 0;i<m_CostItemTypeNum;i++)
				{
                    // This loop runs after both branches above, so at max quality the slots are
                    // refilled after ClearLianHuaPanel emptied them.
                    if (i != m_CostItemTypeNum - 1)//代表金钱
					{
						temp_item  = Item.GetItem(costType + i);

						int allItemCount = GetTypeItemCount(costType+i);
						temp_item.attribute_normal.count = allItemCount;
						m_ItemPanel[i].GetComponent<BagItemBroad>().Refresh(temp_item);
						if (allItemCount == 0)
						{
							m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(false);//道具不足（不可使用状态）
						}
						else
						{
							m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(true);
						}
						// The bag count is kept so that clicks can be subtracted from it without
						// touching the bag.
						m_OriginalItemCount[i] = allItemCount;
						m_ItemClickCount[i] = 0;
						
						// Every slot's count and name labels are scaled by m_TempVector3.
						m_ItemPanel[i].GetComponent<BagItemBroad>().m_countLabel.transform.localScale = m_TempVector3;
						m_ItemPanel[i].GetComponent<BagItemBroad>().m_NameLabel.transform.localScale = m_TempVector3;
					}
					else
					{
						
						
						//用元宝替代金币的时候
						temp_item = Item.GetItem(2300013);
						// The yuanbao slot shows the player's yuanbao balance as its count.
						int allItemCount = GameMain.m_sGameMain.m_Me.GetYuanBao();
						temp_item.attribute_normal.count = (int)allItemCount;
						m_ItemPanel[i].GetComponent<BagItemBroad>().Refresh(temp_item);
						if (allItemCount == 0)
						{
							m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(false);//道具不足（不可使用状态）
						}
						else
						{
							m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(true);
						}
                        m_OriginalItemCount[i] = (int)allItemCount;
                        m_ItemClickCount[i] = 0;
						
						m_ItemPanel[i].GetComponent<BagItemBroad>().m_countLabel.transform.localScale = m_TempVector3;
						m_ItemPanel[i].GetComponent<BagItemBroad>().m_NameLabel.transform.localScale = m_TempVector3;
					}
				}
			}

			// The quality sprites are shown and resized to their images.
			m_CurPinJieSprite.alpha =1;
			m_TargetPinJieSprite.alpha =1;	
			
			m_CurPinJieSprite.MakePixelPerfect();
			m_TargetPinJieSprite.MakePixelPerfect();

		}
		else
		{
			m_CurPinJieSprite.alpha = 0;
			m_TargetPinJieSprite.alpha = 0;

			ClearLianHuaPanel();
		}
		
	}
	
	/// <summary>
	/// Empties the labels, slider and slots, and zeroes the counts, the need and the pending
	/// yuanbao purchase; m_CurCostValue is left as it is.
	/// </summary>
	void ClearLianHuaPanel()
	{
		m_CostItemName.text = string.Empty;
		m_CostMoneyLabel.text = string.Empty;
		m_remainMoneyLabel.text = string.Empty;
		m_ProgressBarLabel.text = string.Empty;
		m_ProgressBarSlider.sliderValue = 0;
		m_LianHuaQianLabel.text = string.Empty;
		
		m_LianHuaHouLabel.text = string.Empty;
		for(int i= 0;i<m_CostItemTypeNum;i++)
		{
			m_ItemPanel[i].GetComponent<BagItemBroad>().clear();
			m_OriginalItemCount[i] = 0;
			m_ItemClickCount[i] = 0;
		}
		m_NeedValue = 0;
		m_LianHuaCostYuanBao = 0;
		m_CostYuanBaoLianHuaPoint = 0;
	}
	
	//是否弹出炼化提示框
	public void DealClickLianHua()
	{
		
		// Checks run in order: a selection, a non-battleground map, a material id that is not 0,
		// and quality below the refine cap.
		if (m_TargetItem == null)
		{
			ScreenFlowWordMgr.Get().Add(24020);//请先选择要炼化的物品
			return;
		}
		
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND || GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(24030);//不可炼化
			return;
		}
		
		if (m_TargetItem.attribute_equ.jingliancastid == 0)
		{
			ScreenFlowWordMgr.Get().Add(24022);//白色装备不可炼化
			return;
		}
		if ((int)m_TargetItem.attribute_normal.itemQuality >= m_TargetItem.attribute_equ.jinglianmaxlevel)
		{
			ScreenFlowWordMgr.Get().Add(24016);//请先提高人物等级
			return;
		}
        
        // A refine with nothing clicked is allowed only when the stored progress already reaches
        // the need.
        if (!IsHaveSelectItem() && m_CurCostValue < m_NeedValue)
        {
            ScreenFlowWordMgr.Get().Add(24023);//未选择消耗材料，无法进行炼化
            return;
        }
		
		SendNM_QUERY_REFINE_EQUIP msg = new SendNM_QUERY_REFINE_EQUIP();

		msg.guid = m_TargetItem.attribute_normal.guid;
		
		msg.m_ItemCount = new System.Collections.ArrayList();
		msg.m_ItemID = new System.Collections.ArrayList();
       
		// Each slot with clicks is sent as a pair of count and id costType + i; the yuanbao slot
		// goes out as costType + 6 with its number of purchases.
		int costType = m_TargetItem.attribute_equ.jingliancastid / 10 * 10;
		
		for (int i = 0; i < m_ItemClickCount.Length;i++)
		{
			if (m_ItemClickCount[i] > 0)
			{
				msg.m_ItemCount.Add(m_ItemClickCount[i]);
				msg.m_ItemID.Add(costType + i);
			}
		}
		
		msg.Send();
		
		// Only the slot marker is hidden here; the click counts reset when the refine panel next
		// refreshes.
		ClearClickItemAniGO();

	}
	
	/// <summary>
	/// Counts clicks on every slot, the yuanbao slot included.
	/// </summary>
	private bool IsHaveSelectItem ()
	{
		int countSum = 0;
		for (int i = 0; i < m_ItemClickCount.Length; i++)
		{
			countSum += m_ItemClickCount[i];
		}
		
		if (countSum > 0)
			return true;
		return false;
	}
	
	/// <summary>
	/// 获取一定范围下的类型数量
	/// </summary>
	/// <param name="itemid"></param>
	/// <returns></returns>
	private int GetTypeItemCount(int itemid)
	{
		return BagManager.Get().GetTypeItemCountInBag(itemid);
	}
	
	void DealClickItem(int param)
	{
		//没有物品
		if (m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item == null)
		{
			return;
		}
		// The marker is placed before the checks below, so even a rejected click highlights the
		// slot.
		SetItemAniGO(m_ItemPanel[param]);//设置动画
		

		
		if ((int)m_TargetItem.attribute_normal.itemQuality >= m_TargetItem.attribute_equ.jinglianmaxlevel)
		{
			ScreenFlowWordMgr.Get().Add(24016);
			return;
		}
		
		// Once progress reaches the need, further clicks are refused.
		if (m_CurCostValue >= m_NeedValue)
		{
			ScreenFlowWordMgr.Get().Add(24024);//品阶进度已满
			return;
		}
		
		if (param != m_CostItemTypeNum -1)//代表金币
		{
			
			
			// Example: with 3 in the bag and 2 already clicked, 3-2-1 = 0 still passes; after that
			// click, the next one gives -1 and is refused.
			if (m_OriginalItemCount[param] - m_ItemClickCount[param] - 1 < 0)//选择的数量
			{
				ScreenFlowWordMgr.Get().Add(20019);//超出范围，不能再选择？
				return;
			}
			
			// The slot shows what would remain in the bag after this click.
			int costValue = m_OriginalItemCount[param] - m_ItemClickCount[param] - 1;
			
			m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item.attribute_normal.count = costValue;
			m_ItemPanel[param].GetComponent<BagItemBroad>().Refresh(m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item);
			if (costValue == 0)
			{
				m_ItemPanel[param].GetComponent<BagItemBroad>().SetItemAble(false);//道具不足（不可使用状态）
			}
			else
			{
				m_ItemPanel[param].GetComponent<BagItemBroad>().SetItemAble(true);
			}
			
			int addValue = 0;
			
			// Points per item come from column "Rank" + slot index + "Exp" of the quality row; for
			// example slot 2 reads "Rank2Exp".
			addValue = System.Convert.ToInt32(m_EquipRefine.GetIniData(((int)(m_TargetItem.attribute_normal.itemQuality)).ToString(),("Rank"+ param+"Exp")));
			
			m_CurCostValue = m_CurCostValue + addValue;
			
			m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
			
			m_ProgressBarSlider.sliderValue = ((float)(m_CurCostValue) / m_NeedValue >= 1) ? 1 : (float)(m_CurCostValue) / m_NeedValue;
			
			// The count goes up only after the remaining amount was computed from the old count.
			m_ItemClickCount[param]++;
		}
		else
		{
			
			
			float price = float.Parse(m_yuanbaorefineTable.GetIniData(System.Convert.ToInt32(m_TargetItem.attribute_normal.itemQuality).ToString(),"price"));
			
			
			// Points bought are the smaller of what is still missing and 20% of the need, capped
			// at 100; for example need 300 with 0 done gives 60, and at a price of 2 that costs
			// 120.
			m_CostYuanBaoLianHuaPoint = System.Math.Min(m_NeedValue - m_CurCostValue,0.2f*m_NeedValue);
			m_CostYuanBaoLianHuaPoint = System.Math.Min(100,m_CostYuanBaoLianHuaPoint);
			m_LianHuaCostYuanBao = m_CostYuanBaoLianHuaPoint*price;
			
			
			
			// With the no-tip flag set, the purchase applies at once without the popup.
			if(EquipManager.Get().m_DontShowTip)
			{
				SureCostYuanBao(true);
			}
			else
			{
				ShowMoneyLianHuaTip();
			}
		}
	}
	
	//显示玩元宝精炼时的提示
	void ShowMoneyLianHuaTip()
	{
		// Shows a modal box with the cost and the points; the second button calls SureCostYuanBao.
		Deploy deploy = new Deploy ();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(15011),m_LianHuaCostYuanBao.ToString(),m_CostYuanBaoLianHuaPoint.ToString());
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_bIsShowNotNotice = true;
		
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
		
		deploy.m_Function2 = SureCostYuanBao;
		
		Popbox2Manager.Get().Show(deploy);
	}
	
	/// <summary>
	/// Stores s as the no-tip flag, then refuses the purchase if this cost plus earlier purchases
	/// exceeds the balance; for example a balance of 200 with 120 already spent rejects another
	/// 120.
	/// </summary>
	void SureCostYuanBao(bool s)
	{
		//防止多次弹出可以点击不再弹出
		EquipManager.Get().m_DontShowTip = s;
		
		if (GameMain.m_sGameMain.m_Me.GetYuanBao() - (m_LianHuaCostYuanBao + m_LianHuaSumCostYuanBao) < 0)
		{
			//弹出元宝不足提示
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
			return;
		}
		
		// Cost and points are truncated to int when added to the sums.
		m_LianHuaSumCostYuanBao += (int)(m_LianHuaCostYuanBao);
		m_LianHuaSumYuanBaoPoint +=(int)m_CostYuanBaoLianHuaPoint;
		m_ItemClickCount[m_CostItemTypeNum - 1]++;
		
		// The slot shows the original balance minus all yuanbao spent in this session.
		int costValue = m_OriginalItemCount[m_CostItemTypeNum - 1] - (m_LianHuaSumCostYuanBao);
			
		
		m_ItemPanel[m_CostItemTypeNum - 1].GetComponent<BagItemBroad>().m_Item.attribute_normal.count = costValue;
		m_ItemPanel[m_CostItemTypeNum -1].GetComponent<BagItemBroad>().Refresh(m_ItemPanel[m_CostItemTypeNum - 1].GetComponent<BagItemBroad>().m_Item);

		// The bought points are added as a float, so the progress label may show fractions.
		m_CurCostValue = m_CurCostValue + m_CostYuanBaoLianHuaPoint;
		m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
		m_ProgressBarSlider.sliderValue = ((float)(m_CurCostValue) / m_NeedValue >= 1) ? 1 : (float)(m_CurCostValue) / m_NeedValue;
	}
	

	
	/// <summary>
	/// The panels are switched by scale; the VIP check here can turn the return-money checkmark on
	/// but never off.
	/// </summary>
	public void ShowQiangHua()
	{
		m_QiangHuaPanel.transform.localScale = Vector3.one;
		m_LianHuaPanel.transform.localScale = Vector3.zero;
		if(GameMain.m_sGameMain.m_Me.GetVipLv()>=EquipManager.Get().m_VipPassLevel)
		{
			m_ReturnMoneySprite.enabled = true;
		}
	}
	
	/// <summary>
	/// The refine panel is switched off and on again, so its children get disabled and enabled
	/// again each time it is shown.
	/// </summary>
	public void ShowLianHua()
	{
		m_LianHuaPanel.SetActiveRecursively(false);
		m_QiangHuaPanel.transform.localScale = Vector3.zero;
		m_LianHuaPanel.transform.localScale = Vector3.one;
		m_LianHuaPanel.SetActiveRecursively(true);
	}
	
	//显示精炼的特效
	public void ShowLianHuaBoomAni()
	{
		// Restarts the refine effect from frame "Boom (1)" in front of the selected slot and hides
		// the marker; if the effect is already active it is switched off and on to restart it, and
		// the loop counter goes back to 0.
		if (m_LianhuaSpriteAni != null)
		{
			m_LianhuaSpriteAni.GetComponent<UISpriteAnimation>().enabled = true;
			m_LianhuaSpriteAni.GetComponent<UISprite>().enabled = true;
			m_LianhuaSpriteAni.GetComponent<UISprite>().spriteName = "Boom (1)";
			m_LianhuaSpriteAni.transform.parent = m_TargetBagItemBroad.gameObject.transform;
			m_LianhuaSpriteAni.transform.localPosition = new Vector3(0,0,-5);
			ClearClickAni();
			if (!m_LianhuaSpriteAni.active)
			{
				
				m_LianhuaSpriteAni.SetActiveRecursively(true);
				
			}
			else
			{
				m_LianhuaSpriteAni.SetActiveRecursively(false);
				m_LianhuaSpriteAni.SetActiveRecursively(true);
			}

			m_AniPlayNum = 0;

		}
		
		
	}
	
	//强化的特效
	public void ShowQiangHuaBoomAni()
	{
		// Like the refine effect, but an effect that is already active is not restarted.
		if (m_QiangHuaSpriteAni != null)
		{
			m_QiangHuaSpriteAni.GetComponent<UISpriteAnimation>().enabled = true;
			m_QiangHuaSpriteAni.GetComponent<UISprite>().enabled = true;
			m_QiangHuaSpriteAni.GetComponent<UISprite>().spriteName = "qianghuaani (1)";
			m_QiangHuaSpriteAni.transform.parent = m_TargetBagItemBroad.gameObject.transform;
			m_QiangHuaSpriteAni.transform.localPosition = new Vector3(0.5f,0.5f,-5);
			ClearClickAni();
			if (!m_QiangHuaSpriteAni.active)
			{
				m_QiangHuaSpriteAni.SetActiveRecursively(true);
			}
			
			m_AniPlayNum = 0;

			
		}
		
		
	}
	
	/// <summary>
	/// Both effect objects must be set, because they are read every frame. The refine effect wraps
	/// from "Boom (5)" back to "Boom (1)" and stops on the third wrap; the strengthen effect stops
	/// at "qianghuaani (6)", and either one then brings back the selection marker.
	/// </summary>
	void Update()
	{
		if (m_LianhuaSpriteAni.active && m_LianhuaSpriteAni.GetComponent<UISprite>().enabled && m_LianhuaSpriteAni.GetComponent<UISprite>().spriteName.Equals("Boom (5)"))
		{
			m_LianhuaSpriteAni.GetComponent<UISprite>().spriteName = "Boom (1)";
			m_AniPlayNum++;
			if (m_AniPlayNum == 3)
			{
				m_LianhuaSpriteAni.SetActiveRecursively(false);
				if (m_TargetBagItemBroad != null)
				{
					SetSelectGO();//动画播放完毕，加载选择标记
				}
			}
		}
		
		if (m_QiangHuaSpriteAni.active && m_QiangHuaSpriteAni.GetComponent<UISprite>().enabled && m_QiangHuaSpriteAni.GetComponent<UISprite>().spriteName.Equals("qianghuaani (6)"))
		{
			m_QiangHuaSpriteAni.SetActiveRecursively(false);
			if (m_TargetBagItemBroad != null)
			{
				SetSelectGO();//动画播放完毕，加载选择标记
			}
		}		
	}
	
	
	/// <summary>
	/// Deactivates both effects, so Update's checks stay false until a Show call turns them on
	/// again.
	/// </summary>
	private void ClearBoomAni()
	{
		m_QiangHuaSpriteAni.SetActiveRecursively(false);
		m_LianhuaSpriteAni.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Sums the per-level strengthen costs for levels 0 to curLevel-1 at the current quality and at
	/// the next quality, and returns the difference. For example at curLevel 2, costs of 10 and 20
	/// against 15 and 30 give "15"; at level 0 it returns "0".
	/// </summary>
	string GetLianHuaCostMoney(int curLevel,eITEMQUALITY quality)
	{
		//当前品阶升级花费
		int sumQianLevelCost = 0;
		int sumHouLevelCost = 0;
		
		for (int i = 0; i < curLevel;i++)
		{
			//0，1，2，3，4绿到橙
			sumQianLevelCost += m_EquipUpGradeDatas[i,GetQuaInt(quality)];
			sumHouLevelCost += m_EquipUpGradeDatas[i,GetQuaInt((eITEMQUALITY)((int)quality + 1))];
		}
		
		return (sumHouLevelCost - sumQianLevelCost).ToString();
	}
	
	//填充装备升级强化数据
	void InitEquipUpgradeDatas()
	{
		// Row keys "0" to count-1 are read, and columns rank1Cost to rank7Cost go into indices 0
		// to 6.
		int count = m_EquipUpdate.GetIniCount();
		m_EquipUpGradeDatas = new int[count,7];
		
		
		for (int i = 0; i < count;i++)
		{
			for (int j = 0; j < 7;j++)
			{
				m_EquipUpGradeDatas[i,j] = System.Convert.ToInt32(m_EquipUpdate.GetIniData(i.ToString(),"rank"+ (j+1) + "Cost"));
			}
		}
		
	}
	
	//判断哪个是否显示对钩
	void DealDuiGou(int param)
	{
		// 0 toggles the return-money checkmark; any other value toggles fast strengthening.
		if (param == 0)
		{
			m_ReturnMoneySprite.enabled = !m_ReturnMoneySprite.enabled;
		}else
		{
			m_FastQiangHuaSprite.enabled = !m_FastQiangHuaSprite.enabled;
		}
	}
	
	/// <summary>
	/// Builds the column name from the quality int, for example 3 gives "r3disc".
	/// </summary>
	string GetReturnDis(eITEMQUALITY e)
	{
		return "r"+ (int)e+"disc";
	}
	
	/// <summary>
	/// Same pattern with suffix "Cri", for example "r3Cri".
	/// </summary>
	string GetFastDis(eITEMQUALITY e)
	{
		return "r"+ (int)e+"Cri";
	}


}
