/*
 * Runs a Unity board built from NGUI widgets. The board upgrades and composes FaBao items through
 * a paged FaBao grid, a protected FaBao with four partner slots, upgrade-direction choices, luck
 * bars and a paged friend list. Start registers the board with FaBaoManager and calls Reset, which
 * rebinds m_seclectFaoBaolist to the manager's list and selects its first entry. The board and
 * FaBaoManager share the current selection, the direction target, compose inputs A and B, result R
 * and the chosen attribute index. The compose calculations therefore do nothing until both inputs
 * have been set through SetComposeData. Shown numbers come from the player's items, the bag and
 * configuration tables read through TableManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Network.MsgStruct;

public class FaBaoBroad : MonoBehaviour {
	/// <summary>
	/// After InitFaBao this holds the same ArrayList object as FaBaoManager.m_FaBaoList. Entries
	/// are read as ItemFaBaoShow and indexed by slot position plus m_currentPage.
	/// </summary>
	public ArrayList m_seclectFaoBaolist;//选中的法宝列表

	/// <summary>
	/// UpDataHuFaBroad and SetProtectFaBao index entries 0 to 3 of this list and of m_AttLabellsit,
	/// so both lists need at least four entries. Reset gives each slot its position as
	/// parnterIndex.
	/// </summary>
	public List<GameObject> m_protectPartnerlist;    //护法界面护法按钮
	public List<GameObject> m_AttLabellsit;			 //护法属性值
	public List<GameObject> m_DirUpFaBao;			 //升级方向
	/// <summary>
	/// Slot i shows the item whose number is stored under globalconf key fabaoshengjiefu(i+1), and
	/// m_itemnumlist[i] shows its count, so the two lists must line up index for index.
	/// </summary>
	public List<GameObject> m_UpItemlist;			 //升级道具

	public List<UILabel>	m_itemnumlist;			 //升级道具数量	 
	public int				m_FaoBaonum;
	public GameObject		m_nextButton;			//下一页
	public GameObject		m_previousButton;		//上一页
	public GameObject		m_protectFaBao;			//保护法宝
	public GameObject		m_SrcFaBaoUp;			//源法宝
	public GameObject		m_DestFaBaoUP;			//方向法宝
	/// <summary>
	/// UpPageData fills slot i with list entry i plus m_currentPage.
	/// </summary>
	public List<GameObject> m_FaoBaolist;	        //页面显示的法宝边界
	
	public UISprite			MainAttIcon;			//保护法宝属性类型
	public UISprite			SrcAttIcon;				//源法宝属性类型
	public UISprite			DestAttIcon;			//方向法宝属性类型
	public UILabel          SrcAttLabel;			//源法宝属性值标签
	public UILabel			DestAttLabel;			//方向法宝属性值标签
	public UILabel			m_FaBaoMainAtt;			//护法属性值标签

	public GameObject		m_MainFaBao;            //界面图元
	public GameObject		m_UpDirection;			//方向升级图元
	public GameObject		m_FaBaoCompose;			//法宝合成图元

	public List<UISprite>	m_PubBgList;			//背景集合
	public List<UISprite>	m_PubCloseList;			//关闭按钮集合

	/// <summary>
	/// UpDataLuck and SetProtectFaBao set the x scale of this bar between 29 and a cap of 337.
	/// </summary>
	public GameObject	    m_LuckPlan;				//幸运值进度条
	public UILabel			m_lucklabel;			//幸运标签
	public UILabel          m_LuckTips;				//幸运标签内容
	public UILabel			m_UseTips;				//道具使用标签内容

	public GameObject		m_MaskObj;				//遮罩

	/// <summary>
	/// A single selection frame shared by the grid views, created lazily and reparented by
	/// ShowSeclect.
	/// </summary>
	public GameObject		m_SelGO;				//法宝选中框

	[HideInInspector]
	public UISprite			m_fabaoimg;
	[HideInInspector]
	public UISprite			m_fabaodianliangimg;
	[HideInInspector]
	public UISprite			m_fabaohechengimg;
	[HideInInspector]
	public UISprite			m_fabaohechengdianliangimg;

	/**************************************
	 * 2012-05-03
	 * 法宝合成相关
	 * A为基础（保留的原有属性）
	 * B为融合
	 * R为融合产物
	 * 
	 * **************************************/ 
	
	public List<GameObject>	m_BaseFaBaolist;	        //界面底图分页前的图元容器
	/// <summary>
	/// ResetCompose fills this once with each base slot plus two clones, and UpdataComposeFabaolist
	/// pages it twelve FaBao at a time.
	/// </summary>
	public List<GameObject> m_ComposeFaBaoList;         //界面底图分页后的图元容器

	/// <summary>
	/// Every entry but the last gets a compose item; the last entry (index 3) is the friend slot,
	/// reset through ReFreshFriend.
	/// </summary>
	public List<GameObject> m_ComposeItemList;			//法力石，法力晶，合成石，合成卷

	public GameObject		ComposeA;					//选取的法宝A底图
	public GameObject		ComposeB;					//选取的法宝B底图
	public GameObject		ComposeR;					//合成后的产物底图

	public GameObject		ComposeVale;				//下面三个显示合成的数值的父节点
	/// <summary>
	/// Parent of the labels and arrows that ComputeAddValue creates at run time; ClearAddValue
	/// finds those objects by name.
	/// </summary>
	public GameObject		ComposeAttLabelObj;			//父节点
	
	/// <summary>
	/// ComputeAddValue moves this arrow next to the other-attribute label it picks.
	/// </summary>
	public UISprite			m_upspr;					//增加属性箭头
	public UILabel			m_AddLabel;					//增加属性值

	/// <summary>
	/// The four labels line up with the four m_otherAttValue entries and with
	/// FaBaoManager.m_otherattIndex.
	/// </summary>
	public List<UILabel>	m_otherAttLabelList;		//其余属性值
	
	/// <summary>
	/// ComputeLuckValue sets the x scale of this bar between 25 and a cap of 228.
	/// </summary>
	public UISlicedSprite	m_ComposeLuckValue;			//合成幸运值条

	/// <summary>
	/// The compose grid page count and current page are both one-based.
	/// </summary>
	public int				m_ComposeFaBaoMaxPage;		//合成法宝页面最大数量
	public int				m_ComposeFaBaoCurrPage;		//合成法宝当前页面
	
	public UISprite			m_UpComposeSpr;				//当前页合成上翻
	public UISprite			m_DownComposeSpr;			//当前页合成下翻
	
	public UILabel			m_ComposePageLabel;			//合成页天

	public UILabel			tips3;
	public UILabel			tips4;
	public UILabel			tips5;
	public UILabel			tips6;

	public GameObject		FriendListBoard;				//好友列表版
	public List<GameObject>	m_FriendObjlist;				//好友items

	public UISprite			UpFriendSpr;					//当前页好友上翻
	public UISprite			DownFriendSpr;					//当前页好友下翻

	/// <summary>
	/// The friend page count and current page are both one-based, with four friends per page.
	/// </summary>
	public int				m_FriendMaxNum;				//好友页面最大数量
	public int				m_FriendCurrentNum;			//好友页面当前页面

	public UILabel			m_FriendPageLabel;			//好友页天

	public UILabel			m_FriendNameLabel;
	public UILabel			m_FriendLevelLabel;
	public UILabel			m_FriendTipsLabel;




	/// <summary>
	/// /
	/// 初始化，读表项目自己定义
	/// /
	/// </summary>
	void Start () {
		// The board registers with FaBaoManager before anything else, because Reset and the later
		// methods read shared state through the manager, and OpenDirBroad reaches the board
		// through m_Broad.
		FaBaoManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(FaBaoManager.Get());
		
		// Each background's name chooses its look. A name containing "1" or "2" gets m_BGColor1;
		// otherwise a name containing "4" switches to sprite bg2 and keeps its color; any other
		// name gets m_BGColor2. Because "1" is tested first, a name such as bg14 gets m_BGColor1,
		// not bg2.
		foreach( UISprite bgSprite in m_PubBgList)
		{
			bgSprite.atlas = GameUI.Get().m_PubBGAtlas;
			bgSprite.spriteName ="bg";
			if(bgSprite.name.Contains("1")|| bgSprite.name.Contains("2")){
				bgSprite.color = GameUI.Get().m_BGColor1;
			}else if(bgSprite.name.Contains("4")){
				bgSprite.spriteName ="bg2";
			}
			else{
				bgSprite.color = GameUI.Get().m_BGColor2;
			}
		}
		
		m_LuckTips.text = GameUI.Get().GetDicText(10360);
		m_UseTips.text = GameUI.Get().GetDicText(10361);	
	
		m_MainFaBao.SetActiveRecursively(true);
		m_MaskObj.SetActiveRecursively(false);
		SetFont();
		Reset();

		tips3.text = GameUI.Get().GetDicText(10538);
		tips6.text = GameUI.Get().GetDicText(10541);

		tips4.text = string.Empty;
		tips5.text = string.Empty;

		m_FriendNameLabel.text = GameUI.Get().GetDicText(10515);
		m_FriendLevelLabel.text = GameUI.Get().GetDicText(10516);
		m_FriendTipsLabel.text = GameUI.Get().GetDicText(10517);
	}
	public void Reset()
	{
		m_MaskObj.SetActiveRecursively(false);
		// The frame is created on first use and only hidden afterwards, so one frame object is
		// reused.
		if(m_SelGO == null)
		{
			m_SelGO = SelectAnimation.Get().CreateSelcetObj();
		}
		else
		{
			m_SelGO.SetActiveRecursively(false);
		}
		m_fabaoimg.color = Color.clear;
		m_fabaodianliangimg.color = Color.white;
		m_fabaohechengimg.color  =Color.white;
		m_fabaohechengdianliangimg.color = Color.clear;		

		m_upspr.color = Color.clear;
		m_ComposeLuckValue.color = Color.clear;
		m_AddLabel.text = string.Empty;

		m_UpDirection.SetActiveRecursively(false);
		FriendListBoard.SetActiveRecursively(false);

		if(m_FaBaoCompose != null)
		{
			m_FaBaoCompose.SetActiveRecursively(false);
		}

		// InitFaBao must run before UpPageData, which reads m_seclectFaoBaolist.
		InitFaBao();
		UpPageData();

		for (int i=0 ;i<m_protectPartnerlist.Count;i++)
		{
			FaBaoItemButton newFaBaoitem = m_protectPartnerlist[i].GetComponent<FaBaoItemButton>();
			newFaBaoitem.parnterIndex = i;
			// -2 is the value the partner code passes for a partner ID of 0, so each partner slot
			// starts empty.
			newFaBaoitem.ReFresh(-2);
		}
		ItemFaBaoShow tmythum = null;
		// Passing the null item clears the protect, source and direction slots.
		m_protectFaBao.GetComponent<FaBaoItemButton>().ReFresh(tmythum);
		m_SrcFaBaoUp.GetComponent<FaBaoItemButton>().ReFresh(tmythum);	
		m_DestFaBaoUP.GetComponent<FaBaoItemButton>().ReFresh(tmythum);	

		m_FaBaoMainAtt.text = string.Empty;	
		SrcAttLabel.text = string.Empty;
		SrcAttLabel.transform.localScale = new Vector3(22,22,0);
		m_FaBaoMainAtt.transform.localScale = new Vector3(22,22,0);
		foreach (GameObject attobj in m_AttLabellsit)
		{
			attobj.GetComponent<UILabel>().text = string.Empty;
			attobj.transform.localScale = new Vector3(22,22,0);
		}

		MainAttIcon.atlas = m_nextButton.GetComponent<UISprite>().atlas;
		SrcAttIcon.atlas = m_nextButton.GetComponent<UISprite>().atlas;
		MainAttIcon.color = Color.clear;
		SrcAttIcon.color = Color.clear;

		m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.clear;
		m_lucklabel.text = string.Empty;
		FaBaoManager.Get().m_currentselectFaBao = null;


		//刷新升级道具
		ItemFaBaoShow mysfabao = null;
		// Each upgrade slot gets a preview item built from globalconf key fabaoshengjiefu1,
		// fabaoshengjiefu2 and so on, and m_UseItemType records the slot's one-based position.
		// CheckUseItemNum then swaps in the player's own item and sets the real bag count.
		Table globaltable = TableManager.Get().GetTableFrom("globalconf");
		for (int i=0 ;i<m_UpItemlist.Count;i++)
		{
			mysfabao = new ItemFaBaoShow();
			Item item = Item.initItemMain(System.Convert.ToInt32(globaltable.GetIniData("fabaoshengjiefu" + (i+1).ToString(), "Value")), 0);
			mysfabao = ItemFaBaoShow.ConvertToItem(Item.initItemMain(System.Convert.ToInt32(globaltable.GetIniData("fabaoshengjiefu" + (i+1).ToString(), "Value")), 0));
			m_UpItemlist[i].GetComponent<FaBaoItemButton>().ReFresh(mysfabao);
			m_UpItemlist[i].GetComponent<FaBaoItemButton>().m_UseItemType = (byte)((i+1));
			m_itemnumlist[i].text = "0";
		}

		CheckUseItemNum();

		DestAttLabel.color = Color.clear;
		SrcAttLabel.color = Color.clear;
		m_FaBaoMainAtt.color = Color.clear;
		DestAttIcon.color = Color.clear;
		MainAttIcon.color = Color.clear;
		SrcAttIcon.color = Color.clear;
		m_lucklabel.color = Color.white;
		//********************************************************************************
		//怕有人打开界面就升级了或合成了，此处重置默认选择第一个,这样明确点好了
		if(m_seclectFaoBaolist.Count>0)
		{
			SetProtectFaBao( 0 );
			ShowSeclect(m_FaoBaolist[0]);
		}
	}
	public void UpDataHuFaBroad()//单独更新护法图标和属性
	{
		// This method needs FaBaoManager.m_currentselectFaBao to be set. It refreshes the grid,
		// then fills the four partner slots from that FaBao's partner arrays, where an ID of 0
		// means an empty slot with a blank value label.
		UpPageData();
		
		ItemFaBaoShow sfabao = FaBaoManager.Get().m_currentselectFaBao;
		for(int i = 0 ;i < 4;i++) 
		{
			FaBaoItemButton newFaBaoitem = m_protectPartnerlist[i].GetComponent<FaBaoItemButton>();
			
			if(sfabao.m_ProtectPartnerID[i]==0)
			{
				newFaBaoitem.ReFresh(-2);
				m_AttLabellsit[i].GetComponent<UILabel>().text = string.Empty;
			}
			else 
			{
				newFaBaoitem.ReFresh(sfabao.m_ProtectPartnerID[i]);
				m_AttLabellsit[i].GetComponent<UILabel>().text =SelectAttText(sfabao.m_ProtectPartnerType[i],sfabao.m_ProtectPartnerValue[i]);
			}
		}
	}
	public void UpDataLuck()//刷新幸运值状态
	{
		// While the selected FaBao has luck above zero, only the bar and the number change. At
		// zero luck the direction target is dropped, and the protect, source and direction slots
		// are redrawn from the selected FaBao as SetProtectFaBao does. The grid and item counts
		// are then refreshed.
		ItemFaBaoShow sfabao = FaBaoManager.Get().m_currentselectFaBao;
		if(sfabao.m_LuckValue>0)
		{
			m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.white;
			m_lucklabel.text = sfabao.m_LuckValue.ToString();
			// Bar width is 29 plus the luck share of 308, capped at 337. Luck 50 of 100 gives
			// 50*308/100 + 29 = 183, and luck equal to the maximum gives exactly 337.
			float value = (sfabao.m_LuckValue * 308)/(sfabao.m_maxLuckValue) + 29;
			if(value>=337){
				value = 337;
			}
			m_LuckPlan.transform.localScale = new Vector3(value,m_LuckPlan.transform.localScale.y,m_LuckPlan.transform.localScale.z);
			
		}
		else
		{
			m_lucklabel.text = "0 ";
			m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.clear;				
			FaBaoManager.Get().m_currentDirFao = null;

			m_protectFaBao.GetComponent<FaBaoItemButton>().ReFresh(sfabao);
			m_SrcFaBaoUp.GetComponent<FaBaoItemButton>().ReFresh(sfabao);

			// The main value is base plus growth times level: base 100, growth 5 and level 3 give
			// " + 115". The source label copies the same text.
			m_FaBaoMainAtt.text = " + " + (sfabao.m_baseValue + sfabao.m_growValue * sfabao.m_level);
			SrcAttLabel.text =m_FaBaoMainAtt.text;
			m_FaBaoMainAtt.color = Color.green;
			SrcAttLabel.color = Color.green;
			
			// An attribute type outside these four cases keeps the previous sprite name.
			switch((arrt)sfabao.m_attr_type)
			{
			case arrt.BP_HP:
				MainAttIcon.spriteName = "xue";
				break;
			case arrt.BP_ATTACK:
				MainAttIcon.spriteName = "gong";
				break;
			case arrt.BP_DEFENSE:
				MainAttIcon.spriteName = "fang";
				break;
			case arrt.BP_ANGER:
				MainAttIcon.spriteName = "nu";
				break;
			}		
			SrcAttIcon.spriteName = MainAttIcon.spriteName;
			MainAttIcon.color = Color.white;
			SrcAttIcon.color = Color.white;
			SrcAttIcon.MakePixelPerfect();
			MainAttIcon.MakePixelPerfect();
			
			DestAttLabel.color = Color.clear;
			DestAttIcon.color = Color.clear;
			m_DestFaBaoUP.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentDirFao);	
			UpPageData();
		}	
		CheckUseItemNum();
	}
	void SetFont()
	{
		// Sends SetLabel with the game font to the components under this board. Children without a
		// SetLabel method raise no error.
		base.gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}

	public void InitFaBao( )		//*************客户端需求  法宝数据更新
	{
		// This takes the manager's list object itself, so later changes to
		// FaBaoManager.m_FaBaoList appear at the next UpPageData.
		m_seclectFaoBaolist = FaBaoManager.Get().m_FaBaoList;
	}


	public void PageButtonContrl(bool isopen , UISprite bg)				//页面翻页按钮状态
	{
		// An enabled page button is white and clickable. A disabled one is gray with its collider
		// off, so clicks do not reach it.
		if(isopen==true)
		{
			bg.color = Color.white;
			bg.collider.enabled = true;
		}
		else
		{
			bg.color =  Color.gray;
			bg.collider.enabled = false;
		}
	}

	public void UpPageData()					//刷新页面法宝显示数据
	{
		int i= 0;
		// m_currentPage is used as an item offset, not as a page number. With offset 6 and eight
		// slots, the slots show entries 6 to 13, and slots past the end of the list are cleared.
		int Pageindex = FaBaoManager.Get().m_currentPage;
		foreach (GameObject item in m_FaoBaolist)
		{
			FaBaoItemButton FaBaoitem = item.GetComponent<FaBaoItemButton>();
			// m_Index starts at -1 and is set to the list index only when the slot is filled.
			FaBaoitem.m_Index=-1;
			if((i+Pageindex) < m_seclectFaoBaolist.Count )
			{
				FaBaoitem.ReFresh(m_seclectFaoBaolist[i+Pageindex] as ItemFaBaoShow);
				FaBaoitem.m_Index= (i+Pageindex);
			}
			else 
			{
				ItemFaBaoShow tmyshow = null;
				FaBaoitem.ReFresh(tmyshow);
			}
			i++;
		}
	}

	public void SetProtectFaBao(int index)		//设置保护法宝
	{
		// The selected entry becomes FaBaoManager.m_currentselectFaBao. The method then redraws
		// the protect and source slots, the main value and icon, the four partners and the luck
		// bar, and clears the direction target. An index of -1, the value UpPageData leaves in
		// empty slots, is ignored.
		if(index == -1)
			return;
		FaBaoItemButton newFaBaoitem = m_protectFaBao.GetComponent<FaBaoItemButton>();
		
		ItemFaBaoShow sfabao = m_seclectFaoBaolist[index] as ItemFaBaoShow;
		FaBaoManager.Get().m_currentselectFaBao = sfabao;
		newFaBaoitem.ReFresh(sfabao);
		m_SrcFaBaoUp.GetComponent<FaBaoItemButton>().ReFresh(sfabao);

		m_FaBaoMainAtt.text = " + " + (sfabao.m_baseValue + sfabao.m_growValue * sfabao.m_level);
		SrcAttLabel.text =m_FaBaoMainAtt.text;
		m_FaBaoMainAtt.color = Color.green;
		SrcAttLabel.color = Color.green;

		switch((arrt)sfabao.m_attr_type)
		{
		case arrt.BP_HP:
			MainAttIcon.spriteName = "xue";
			break;
		case arrt.BP_ATTACK:
			MainAttIcon.spriteName = "gong";
			break;
		case arrt.BP_DEFENSE:
			MainAttIcon.spriteName = "fang";
			break;
		case arrt.BP_ANGER:
			MainAttIcon.spriteName = "nu";
			break;
		}		
		SrcAttIcon.spriteName = MainAttIcon.spriteName;
		MainAttIcon.color = Color.white;
		SrcAttIcon.color = Color.white;
		SrcAttIcon.MakePixelPerfect();
		MainAttIcon.MakePixelPerfect();

		for(int i = 0 ;i < 4;i++) 
		{
			// Each partner label is blanked first, so a slot whose ID is 0 shows no text left over
			// from the previous FaBao.
			m_AttLabellsit[i].GetComponent<UILabel>().text = string.Empty;
			
			FaBaoItemButton partnerFaBaoitem = m_protectPartnerlist[i].GetComponent<FaBaoItemButton>();
			
			if(sfabao.m_ProtectPartnerID[i]==0)
			{
				partnerFaBaoitem.ReFresh(-2);
			}
			else 
			{
				partnerFaBaoitem.ReFresh(sfabao.m_ProtectPartnerID[i]);
				m_AttLabellsit[i].GetComponent<UILabel>().text =SelectAttText(sfabao.m_ProtectPartnerType[i],sfabao.m_ProtectPartnerValue[i]);
			}
		}

		if(sfabao.m_LuckValue>0)
		{
			m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.white;
			m_lucklabel.text = sfabao.m_LuckValue.ToString();
			float value = (sfabao.m_LuckValue * 308)/(sfabao.m_maxLuckValue) + 29;
			if(value>=337){
				value = 337;
			}
			m_LuckPlan.transform.localScale = new Vector3(value,m_LuckPlan.transform.localScale.y,m_LuckPlan.transform.localScale.z);
			
		}
		else
		{
			m_lucklabel.text = "0";
			m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.clear;
		}
		// Changing the protected FaBao drops any direction target chosen for the previous one.
		FaBaoManager.Get().m_currentDirFao = null;
		DestAttIcon.color = Color.clear;
		DestAttLabel.text = string.Empty;

		m_DestFaBaoUP.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentDirFao);
	}

	public string SelectAttText(short type ,float attValue)		//文本分类
	{	
		// Fills the manager's format text for the attribute type, using the value as the format
		// argument.
		return string.Format(FaBaoManager.Get().GetNewAttText(type),attValue);
	}
	public void  CheckUseItemNum()
	{
		//先把数量显示设置为0
		for(int i = 0;i < m_UpItemlist.Count;i++)
		{			
			m_itemnumlist[i].text ="0";
		}

		foreach(Item item in GameMain.m_sGameMain.m_Me.m_ItemList[(byte)ItemFromType.EQUIP_FLAG])
		{	
			Table globalTable = TableManager.Get().GetTableFrom("globalconf");
			for(int i = 0;i < m_UpItemlist.Count;i++)
			{			
				if(item.attribute_normal.itemNumber == System.Convert.ToInt32(globalTable.GetIniData("fabaoshengjiefu" + (i+1).ToString(), "Value")))
				{
					m_itemnumlist[i].text = BagManager.Get().GetTypeItemCountInBag((int)item.attribute_normal.itemNumber).ToString();
					if(item.attribute_normal.count >0){
						m_UpItemlist[i].GetComponent<FaBaoItemButton>().m_myitem =ItemFaBaoShow.ConvertToItem(item);
						m_UpItemlist[i].GetComponent<FaBaoItemButton>().ReFresh(ItemFaBaoShow.ConvertToItem(item));
						m_UpItemlist[i].GetComponent<FaBaoItemButton>().m_itemIcon.GetComponent<UISprite>().color = Color.white;
					}
				}
			}
		}
	}
	
	public void SetProHuFa()	   //升级护法界面
	{
		// Puts the ID held in GeneralBroad.s_iCurSelId into the partner slot at
		// FaBaoManager.m_currparnterIndex, which must lie within m_protectPartnerlist.
		FaBaoItemButton newFaBaoitem = m_protectPartnerlist[FaBaoManager.Get().m_currparnterIndex].GetComponent<FaBaoItemButton>();
		newFaBaoitem.ReFresh(GeneralBroad.s_iCurSelId);
	}
	public void OpenDirBroad(long itemnumber)	//打开方向提升界面
	{
		Table Dirtable = TableManager.Get().GetTableFrom("shengjiefangxiang");
		
		// A shengjiefangxiang row whose upEquipbaseID1 is not "0" has upgrade targets. The
		// direction panel opens, and its four slots show items built from upEquipbaseID1 to
		// upEquipbaseID4. Otherwise the panel stays closed, and flow message 10488 appears if the
		// selected FaBao's equipbase quality is at or above the globalconf cap.
		if(Dirtable.GetIniData(itemnumber.ToString(), "upEquipbaseID1") != "0" )
		{	
			FaBaoManager.Get().m_Broad.m_UpDirection.SetActiveRecursively(true);
			ItemFaBaoShow dirsfabao;
			for(int i = 0; i < 4;i++)
			{
				dirsfabao = new ItemFaBaoShow();
				dirsfabao = ItemFaBaoShow.ConvertToItem(Item.initItemFromLction(System.Convert.ToInt32(Dirtable.GetIniData(itemnumber.ToString(),"upEquipbaseID" + (i+1).ToString())), 0));
				m_DirUpFaBao[i].GetComponent<FaBaoItemButton>().ReFresh(dirsfabao);
			}
		}
		else
		{	
			Dirtable = TableManager.Get().GetTableFrom("equipbase");
			int quality=System.Convert.ToInt32(Dirtable.GetIniData(FaBaoManager.Get().m_currentselectFaBao.m_itemNumber.ToString(),"quality"));
			
			Dirtable = TableManager.Get().GetTableFrom("globalconf");
			int maxquality=System.Convert.ToInt32(Dirtable.GetIniData("fabaoshengjie shangxian ","Value"));
			if(quality>=maxquality)
			{
				ScreenFlowWordMgr.Get().Add(10488);
			}
			return;
		}
	}
	public void SetCurrDirFaBao()				//方向法宝
	{
		// The chosen direction FaBao is rebuilt from its item number and given the selected
		// FaBao's level, so its shown value is at that level. For example, base 80, growth 6 and
		// level 3 give " + 98". The rebuilt copy replaces FaBaoManager.m_currentDirFao, while the
		// slot keeps the object it was refreshed with.
		if(FaBaoManager.Get().m_currentDirFao !=null)
		{
			m_DestFaBaoUP.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentDirFao);

			ItemFaBaoShow dirfabao = new ItemFaBaoShow();
			dirfabao = ItemFaBaoShow.ConvertToItem(Item.initItemFromLction(FaBaoManager.Get().m_currentDirFao.m_itemNumber, 0));
			dirfabao.m_level = FaBaoManager.Get().m_currentselectFaBao.m_level;
			FaBaoManager.Get().m_currentDirFao = dirfabao;
			DestAttLabel.text = " + " + (dirfabao.m_baseValue + dirfabao.m_growValue * dirfabao.m_level);
			DestAttLabel.color = Color.green;
			DestAttLabel.transform.localScale = new Vector3(22,22,0);
			switch((arrt)dirfabao.m_attr_type)
			{
			case arrt.BP_HP:
				DestAttIcon.spriteName = "xue";
				break;
			case arrt.BP_ATTACK:
				DestAttIcon.spriteName = "gong";
				break;
			case arrt.BP_DEFENSE:
				DestAttIcon.spriteName = "fang";
				break;
			case arrt.BP_ANGER:
				DestAttIcon.spriteName = "nu";
				break;
			}		
			DestAttIcon.color = Color.white;
		}
	}
	public void ClearLuckVaLue()		//清空幸运值表现
	{
		// Only the luck label and bar are reset; the selected FaBao's stored luck stays unchanged.
		ItemFaBaoShow sfabao = FaBaoManager.Get().m_currentselectFaBao;
		m_lucklabel.text = m_lucklabel.text = "0";
		m_LuckPlan.GetComponent<UISlicedSprite>().color = Color.clear;
	}

	public void ShowSeclect(GameObject father)		//显示选中框
	{
		// The shared frame is moved under the given slot at unit scale and local z -2, then shown.
		// Each call moves the same frame.
		if(m_SelGO == null)
		{
			m_SelGO = SelectAnimation.Get().CreateSelcetObj();
		}
		if(m_SelGO != null)
		{
			m_SelGO.transform.parent = father.transform;
			m_SelGO.transform.localScale = Vector3.one;
			m_SelGO.transform.localPosition = new Vector3(0.0f ,0.0f, -2.0f);
			m_SelGO.SetActiveRecursively(true);
		}
	}
	public void OpenFriendBoard()
	{
		// The page count is the friend count divided by four, rounded up: 9 friends give 9/4 = 2,
		// plus 1 for the remainder, so 3 pages. The board opens on page 1 with the up button off,
		// and the down button is on only when there is more than one page. An empty list clears
		// all four slots and shows 1/1.
		if(GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count > 0)
		{
			m_FriendMaxNum = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count/4;
			if(GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count%4>0)
			{
				m_FriendMaxNum++;
			}
			
			if(m_FriendMaxNum ==1)
			{
				PageButtonContrl(false,DownFriendSpr);
				PageButtonContrl(false,UpFriendSpr);
			}
			else
			{
				PageButtonContrl(true,DownFriendSpr);
				PageButtonContrl(false,UpFriendSpr);
			}
			
			m_FriendCurrentNum = 1;
			Updatafriendlist(m_FriendCurrentNum);
			FriendListBoard.SetActiveRecursively(true);
			
			m_FriendPageLabel.text = m_FriendCurrentNum.ToString()  +"/" + m_FriendMaxNum.ToString();
		}
		else
		{
			for(int i = 0;i < 4;i++)
			{
				m_FriendObjlist[i].GetComponent<FaBaoFirendItem>().Refresh(null);
			}
			
			PageButtonContrl(false,DownFriendSpr);
			PageButtonContrl(false,UpFriendSpr);
			m_FriendPageLabel.text = "1/1";
			FriendListBoard.SetActiveRecursively(true);
		}
	}
	
	public void Updatafriendlist(int page)
	{
		// Pages are one-based, and slot i shows friend (page-1)*4+i. On page 3 of 9 friends the
		// indices are 8 to 11, so slot 0 shows friend 8 and slots 1 to 3 are cleared.
		for(int i = 0;i < 4;i++)
		{
			if((page-1)*4 + i > GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count - 1)
			{
				m_FriendObjlist[i].GetComponent<FaBaoFirendItem>().Refresh(null);
			}
			else
			{
				m_FriendObjlist[i].GetComponent<FaBaoFirendItem>().Refresh(GameMain.m_sGameMain.m_Me.m_Data.m_friendList[(page-1)*4 + i]);
			}
		}
	}
	
	public void UpFriendPage()
	{
		// Steps back one page unless already on page 1, re-enabling down and disabling up on
		// reaching page 1. The page label is rewritten even when the page did not change.
		if(m_FriendCurrentNum >1)
		{
			m_FriendCurrentNum--;
			Updatafriendlist(m_FriendCurrentNum);
			PageButtonContrl(true,DownFriendSpr);
			
			if(m_FriendCurrentNum <=1)
			{
				PageButtonContrl(false,UpFriendSpr);
			}
		}
		m_FriendPageLabel.text = m_FriendCurrentNum.ToString()  +"/" + m_FriendMaxNum.ToString();
	}
	
	public void DownFriendPage()
	{
		// Mirrors UpFriendPage going forward, turning down off on reaching the last page.
		if(m_FriendCurrentNum <m_FriendMaxNum)
		{
			m_FriendCurrentNum++;
			Updatafriendlist(m_FriendCurrentNum);
			
			PageButtonContrl(true,UpFriendSpr);
			
			if(m_FriendCurrentNum >=m_FriendMaxNum)
			{
				PageButtonContrl(false,DownFriendSpr);
			}
			
		}
		m_FriendPageLabel.text = m_FriendCurrentNum.ToString()  +"/" + m_FriendMaxNum.ToString();
	}




	/*****************************
	 * 2012-05-03
	 * 法宝合成相关
	 * ************************/

	public void ResetCompose()				//重置法宝合成界面
	{					
		// The clone step runs only while m_ComposeFaBaoList is empty. Each base slot is added,
		// then cloned twice under FaBaoCompose/ComposeList at 126 and 252 units to its right with
		// the same y, z and scale, so n base slots become 3n grid slots.
		if(m_ComposeFaBaoList.Count <= 0)//只初始一次
		{
			for(int i = 0; i < m_BaseFaBaolist.Count;i++)
			{
				m_ComposeFaBaoList.Add(m_BaseFaBaolist[i]);
				
				for(int j = 1; j < 3; j++)
				{
					GameObject obj = UnityEngine.Object.Instantiate(m_BaseFaBaolist[i]) as GameObject;
					obj.transform.parent = this.transform.FindChild("FaBaoCompose/ComposeList");
					obj.transform.localPosition = new Vector3(m_BaseFaBaolist[i].transform.localPosition.x + j*126
															  ,m_BaseFaBaolist[i].transform.localPosition.y
															  ,m_BaseFaBaolist[i].transform.localPosition.z);
				
					obj.transform.localScale = m_BaseFaBaolist[i].transform.localScale;
					m_ComposeFaBaoList.Add(obj);
				}
			}
			m_BaseFaBaolist.Clear();
		}	
		// The grid holds twelve FaBao per page, rounded up, with at least one page. So 25 FaBao
		// give 2 + 1 = 3 pages, 24 give 2, and 0 give 1.
		m_ComposeFaBaoMaxPage = (FaBaoManager.Get().m_FaBaoList.Count/12);
		if(m_ComposeFaBaoMaxPage ==0 || FaBaoManager.Get().m_FaBaoList.Count %12 != 0)
		{
			m_ComposeFaBaoMaxPage++;
		}
		m_ComposeFaBaoCurrPage = 1;
		UpdataComposeFabaolist(m_ComposeFaBaoCurrPage);

		// Both page buttons start off; down is turned on only when a second page exists.
		PageButtonContrl(false , m_UpComposeSpr);
		PageButtonContrl(false , m_DownComposeSpr);
		if(m_ComposeFaBaoMaxPage > 1)
		{
			PageButtonContrl(true , m_DownComposeSpr);
		}
	
		m_ComposePageLabel.text =  "1" + " / " + m_ComposeFaBaoMaxPage.ToString();

		
		ItemFaBaoShow tmyne= null;
		tmyne = null;
		ComposeA.GetComponent<FaBaoItemButton>().ReFresh(tmyne);
		ComposeB.GetComponent<FaBaoItemButton>().ReFresh(tmyne);
		ComposeR.GetComponent<FaBaoItemButton>().ReFresh(tmyne);

		ClearAddValue();
		// Index 3 is the friend slot, cleared here with no friend.
		m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend(0,string.Empty);

		//刷新合成道具

		ItemFaBaoShow mysfabao = null;
		Table globaltable = TableManager.Get().GetTableFrom("globalconf");
		Table combintable = TableManager.Get().GetTableFrom("fabaocombinitem");
		// Every entry but the last gets the item stored under globalconf key fabaohechengfu(i+1).
		// Its lucky value from fabaocombinitem becomes m_ComposeAddLuck, and COMPOSE_PINJIE value
		// i+1 becomes m_ComposePinjie.
		for (int i=0 ;i < m_ComposeItemList.Count-1;i++)
		{
			mysfabao = new ItemFaBaoShow();
			Item item = Item.initItemMain(System.Convert.ToInt32(globaltable.GetIniData("fabaohechengfu" + (i+1).ToString(), "Value")), 0);
			mysfabao = ItemFaBaoShow.ConvertToItem(Item.initItemMain(System.Convert.ToInt32(globaltable.GetIniData("fabaohechengfu" + (i+1).ToString(), "Value")), 0));
			m_ComposeItemList[i].GetComponent<FaBaoItemButton>().ReFresh(mysfabao);
			m_ComposeItemList[i].GetComponent<FaBaoItemButton>().m_ComposeAddLuck = System.Convert.ToInt32(combintable.GetIniData(mysfabao.m_itemNumber.ToString(), "lucky"));
			m_ComposeItemList[i].GetComponent<FaBaoItemButton>().m_ComposePinjie = (COMPOSE_PINJIE)(i+1);
		}
		
		m_ComposeLuckValue.color = Color.clear;	
		// This uses the shared selection frame, which Reset or ShowSeclect must already have
		// created.
		m_SelGO.SetActiveRecursively(false);

		// Every FaBao marked ISNEW is set to NOTNEW when the compose view is reset.
		for(int i = 0; i < FaBaoManager.Get().m_FaBaoList.Count ;i++)
		{
			if((FaBaoManager.Get().m_FaBaoList[i] as ItemFaBaoShow).m_isNew == (int)NEWFABAO.ISNEW)
			{
				(FaBaoManager.Get().m_FaBaoList[i] as ItemFaBaoShow).m_isNew = (int)NEWFABAO.NOTNEW;
			}
		}
	}
	private void UpdataComposeFabaolist( int currentpage)																//刷新合成页面法宝显示数据
	{
		ItemFaBaoShow tmyse = null;
		// The one-based page becomes zero-based. Each slot is cleared, then filled when i +
		// page*12 falls within the list. With 14 FaBao, page 2 fills slots 0 and 1 with entries 12
		// and 13 and leaves the rest empty.
		currentpage--;
		for(int i  = 0; i < m_ComposeFaBaoList.Count; i++)
		{
			tmyse = null;
			m_ComposeFaBaoList[i].GetComponent<FaBaoItemButton>().ReFresh(tmyse);
			if(i <= (FaBaoManager.Get().m_FaBaoList.Count-1 - currentpage*12))
			{
				tmyse = FaBaoManager.Get().m_FaBaoList[i + currentpage*12] as ItemFaBaoShow;
				m_ComposeFaBaoList[i].GetComponent<FaBaoItemButton>().ReFresh(tmyse);
			}	
		}
	}

	public void UpComposePage()
	{
		// Steps back like UpFriendPage. The selection frame is hidden on a page change because its
		// slot now shows another FaBao.
		if(m_ComposeFaBaoCurrPage >1)
		{
			m_ComposeFaBaoCurrPage--;
			UpdataComposeFabaolist(m_ComposeFaBaoCurrPage);
			PageButtonContrl(true,m_DownComposeSpr);
			if(m_ComposeFaBaoCurrPage <=1)
			{
				PageButtonContrl(false,m_UpComposeSpr);
			}

			m_SelGO.SetActiveRecursively(false);
		}
		m_ComposePageLabel.text = m_ComposeFaBaoCurrPage.ToString()  +" / " + m_ComposeFaBaoMaxPage.ToString();
	}
	public void DownComposePage()
	{
		// Mirrors UpComposePage going forward, turning down off on reaching the last page.
		if(m_ComposeFaBaoCurrPage <m_ComposeFaBaoMaxPage)
		{
			m_ComposeFaBaoCurrPage++;
			UpdataComposeFabaolist(m_ComposeFaBaoCurrPage);
			PageButtonContrl(true,m_UpComposeSpr);
			if(m_ComposeFaBaoCurrPage >=m_ComposeFaBaoMaxPage)
			{
				PageButtonContrl(false,m_DownComposeSpr);
			}
			
			m_SelGO.SetActiveRecursively(false);
		}
		m_ComposePageLabel.text = m_ComposeFaBaoCurrPage.ToString()  +" / " + m_ComposeFaBaoMaxPage.ToString();
	}
	
	public void CheckComposeUseItemNum()			//检查合成界面的道具
	{	
		// Each carried item that matches a fabaohechengfu key has its bag total stored in
		// FaBaoManager.m_ComposeItemNum at that slot's index. Entries with no match are not
		// written here.
		foreach(Item item in GameMain.m_sGameMain.m_Me.m_ItemList[(byte)ItemFromType.EQUIP_FLAG])
		{	
			Table globalTable = TableManager.Get().GetTableFrom("globalconf");
			for(int i = 0;i < m_ComposeItemList.Count-1;i++)
			{			
				if(item.attribute_normal.itemNumber == System.Convert.ToInt32(globalTable.GetIniData("fabaohechengfu" + (i+1).ToString(), "Value")))
				{
					FaBaoManager.Get().m_ComposeItemNum[i] = BagManager.Get().GetTypeItemCountInBag((int)item.attribute_normal.itemNumber);
				}
			}
		}
	}
	public void SetComposeData(bool isA)					//设置合成后界面的数据；
	{
		// With isA true, the selected FaBao becomes input A and is also previewed in the result
		// slot, as CreateComposeRes does later; with isA false it becomes input B. Both
		// calculations return at once until A and B are both set.
		if(isA)
		{
			ComposeA.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentselectFaBao);	
			ComposeR.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentselectFaBao);	
			FaBaoManager.Get().m_currentRawA = FaBaoManager.Get().m_currentselectFaBao;
		}
		else
		{
			ComposeB.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentselectFaBao);	
			FaBaoManager.Get().m_currentRawB = FaBaoManager.Get().m_currentselectFaBao;
		}
		
		ComputeAddValue();
		ComputeLuckValue();
	}
	
	public void CreateComposeRes()			//新产物
	{
		// Needs both inputs. R shows A, the four other-attribute labels get A's values, and
		// m_currentRawR is read back from the R button's m_myitem after the refresh.
		// ComputeAddValue then rewrites those four labels in its own format.
		if(FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB==null)
		{
			return;
		}
		
		ComposeR.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentRawA);		
		for(int i = 0;i < 4;i++)
		{
			m_otherAttLabelList[i].text = GameUI.Get().GetDicText(10505 + i) + ": " + FaBaoManager.Get().m_currentRawA.m_otherAttValue[i].ToString();
		}
		FaBaoManager.Get().m_currentRawR = ComposeR.GetComponent<FaBaoItemButton>().m_myitem;
		ComputeAddValue();
		ComputeLuckValue();
		
	}

	
	public void ComputeAddValue()			//计算增加值
	{	
		// Needs A and B. B's attribute type is looked up in paracombin to pick which of the four
		// other attributes the compose raises. That index is stored in
		// FaBaoManager.m_otherattIndex, which ComputeLuckValue reads, so this method has to run
		// before it.
		if(FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB==null)
		{
			return;
		}
		Table paratable = TableManager.Get().GetTableFrom("paracombin");		//遍历paracombin表
		BpTrumpExtraAddAttr curRawTpye = (BpTrumpExtraAddAttr)System.Convert.ToInt32(paratable.GetIniData(FaBaoManager.Get().m_currentRawB.m_attr_type.ToString(), "seniorattrib"));
		
		m_upspr.color =Color.clear;
		FaBaoManager.Get().m_otherattIndex = -1;
		Vector3 attLabelPos = new Vector3(0,0,0) ;
		 
		
		// Indices 0 and 1 put the arrow at x 70, and indices 2 and 3 put it at x 193, at the
		// chosen label's height.
		switch(curRawTpye)
		{
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JINGHUN:
			attLabelPos = m_otherAttLabelList[0].transform.localPosition;
			m_upspr.transform.localPosition = new Vector3(70,attLabelPos.y,0);
			m_upspr.color =Color.white;
			FaBaoManager.Get().m_otherattIndex = 0;
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_POFANG:
			attLabelPos = m_otherAttLabelList[1].transform.localPosition;
			m_upspr.transform.localPosition = new Vector3(70,attLabelPos.y,0);
			m_upspr.color =Color.white;
			FaBaoManager.Get().m_otherattIndex = 1;
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_CHAIZHAO:
			attLabelPos = m_otherAttLabelList[2].transform.localPosition;
			m_upspr.transform.localPosition = new Vector3(193,attLabelPos.y,0);
			m_upspr.color =Color.white;	
			FaBaoManager.Get().m_otherattIndex = 2;
			break;
		case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_WEIYA:
			attLabelPos = m_otherAttLabelList[3].transform.localPosition;
			m_upspr.transform.localPosition = new Vector3(193,attLabelPos.y,0);
			m_upspr.color =Color.white;	
			FaBaoManager.Get().m_otherattIndex = 3;
			break;
		}
		
		// The range label sits 40 units right of and 25 units below the chosen label.
		m_AddLabel.transform.localPosition = new Vector3(attLabelPos.x + 40,attLabelPos.y -25 ,attLabelPos.z);
		m_AddLabel.text = string.Empty;
		
		paratable = TableManager.Get().GetTableFrom("paracombindata");		//遍历paracombindata表
		int addParaA = System.Convert.ToInt32(paratable.GetIniData("addparaA", "value"));
		int addParaB = System.Convert.ToInt32(paratable.GetIniData("addparaB", "value"));
		float addParaY = System.Convert.ToSingle(paratable.GetIniData("addparaY" , "value"));
		float addParaE = System.Convert.ToSingle(paratable.GetIniData("addparaE" , "value"));
		
		// B's main value is base plus growth times level. otherAtt is the larger of A's and B's
		// values for the chosen attribute.
		float rawBsValue = (FaBaoManager.Get().m_currentRawB.m_baseValue + FaBaoManager.Get().m_currentRawB.m_growValue * FaBaoManager.Get().m_currentRawB.m_level);
		int otherAtt = -1;
		otherAtt = FaBaoManager.Get().m_currentRawA.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] > FaBaoManager.Get().m_currentRawB.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] ? 
			FaBaoManager.Get().m_currentRawA.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] : FaBaoManager.Get().m_currentRawB.m_otherAttValue[FaBaoManager.Get().m_otherattIndex];
		
		// The rate is addparaA over (addparaB + otherAtt + addparaY * B's main value), capped at
		// addparaE; addparaY is a float, so this is not integer division. Example: A 100, B 50,
		// otherAtt 30, Y 0.2 and main value 100 give 100/100 = 1.0, cut to 0.5 when E is 0.5, so
		// fuAdd is 100*0.5 = 50.
		float tmye = addParaA / (addParaB + otherAtt + addParaY *rawBsValue);

		if(tmye > addParaE)
		{
			tmye = addParaE;
		}
		
		float fuAdd = rawBsValue * tmye;
		
		// For each unchosen attribute where B's value beats A's, a label and an up arrow are
		// created under ComposeAttLabelObj. They are named with the index so ClearAddValue can
		// find and destroy them, and the label shows B's value at both ends of its range.
		for(int i = 0;i<4;i++)
		{		
			if(i == FaBaoManager.Get().m_otherattIndex)
			{
				continue;
			}
			
			if(FaBaoManager.Get().m_currentRawA.m_otherAttValue[i] < FaBaoManager.Get().m_currentRawB.m_otherAttValue[i])
			{
				GameObject go =new GameObject("m_addLabel_fu" + i);
				go.transform.parent = ComposeAttLabelObj.transform;
				Vector3 pos = m_otherAttLabelList[i].transform.localPosition;
				go.transform.localPosition = new Vector3(pos.x + 40,pos.y -25 ,pos.z);
				go.transform.localScale = new Vector3(22,22,1f);
				go.AddComponent<UILabel>();
				UILabel uil = go.GetComponent<UILabel>();
				
				uil.SetLabel(GameUI.Get().m_MyFont );
				uil.text =  " + " + FaBaoManager.Get().m_currentRawB.m_otherAttValue[i].ToString() + " ~ " + FaBaoManager.Get().m_currentRawB.m_otherAttValue[i].ToString();
				uil.color = Color.green;
				
				GameObject goup =new GameObject("m_addSprite_fu" + i);
				goup.transform.parent = ComposeAttLabelObj.transform;
				goup.transform.localPosition = new Vector3(pos.x + 40 + 65,pos.y -25 +25 ,1);
				goup.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				goup.AddComponent<UISprite>();
				UISprite gups = goup.GetComponent<UISprite>();
				gups.atlas = m_upspr.atlas;
				gups.spriteName = "upspr";
				gups.depth = 26;
				gups.MakePixelPerfect();
				
			}			
		}
		// The range runs from otherAtt + fuAdd*losepara to otherAtt + fuAdd, each end cut to int.
		// With otherAtt 30, fuAdd 50 and losepara 0.6, it reads " + 60 ~ 80".
		float losePara = System.Convert.ToSingle(paratable.GetIniData("losepara" , "value"));;
		m_AddLabel.text = " + " + ((int)(otherAtt + fuAdd * losePara)).ToString() + " ~ " +((int)(fuAdd + otherAtt)).ToString();
		m_AddLabel.color = Color.green;
		
		// The four labels are rewritten last, showing A's values with a plus sign.
		for(int i = 0;i < 4;i++)
		{
			m_otherAttLabelList[i].text = GameUI.Get().GetDicText(10505 + i) + " + " + FaBaoManager.Get().m_currentRawA.m_otherAttValue[i].ToString();
		}
		
	}
	public void ComputeLuckValue()		//计算幸运值		
	{
		// Needs A, B and the m_otherattIndex set by ComputeAddValue. Points are successparaA, plus
		// successparaB times the helping friend's level, plus the chosen item's luck. The chance
		// is the points divided by (successparaY + successparaE * otherAtt), capped at 1.
		if(FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB==null)
		{
			return;
		}
		int otherAtt = FaBaoManager.Get().m_currentRawA.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] > FaBaoManager.Get().m_currentRawB.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] ? 
													FaBaoManager.Get().m_currentRawA.m_otherAttValue[FaBaoManager.Get().m_otherattIndex] : FaBaoManager.Get().m_currentRawB.m_otherAttValue[FaBaoManager.Get().m_otherattIndex];
					
		Table paratable = TableManager.Get().GetTableFrom("paracombindata");		//遍历paracombindata表
		int successParaA = System.Convert.ToInt32(paratable.GetIniData("successparaA", "value"));
		int successParaB = System.Convert.ToInt32(paratable.GetIniData("successparaB", "value"));																				
		int successParaY = System.Convert.ToInt32(paratable.GetIniData("successparaY" , "value"));
		float successParaE = System.Convert.ToSingle(paratable.GetIniData("successparaE" , "value"));
		
		int addvalue = successParaA + successParaB * FaBaoManager.Get().m_UseComposeFriendLevel + FaBaoManager.Get().m_UseComposeItemLuck;
		float value = (int)addvalue/(float)(successParaY + successParaE * otherAtt);
		
		if(value>1)
		{
			value =1;
		}
		m_ComposeLuckValue.color = Color.white;
		Vector3 curllocal = m_ComposeLuckValue.transform.localScale;	
		// Bar width is 25 plus 203 times the chance, capped at 228. Points 50 over a divisor of
		// 150 give 0.333, so the width is 25 + 67.7 = 92.7, and a chance of 1 gives exactly 228.
		float t = 25 + 203* value;
		if(t>228)
		{
			t = 228;
		}
		m_ComposeLuckValue.transform.localScale = new Vector3(t,curllocal.y,curllocal.z);
	}
	public void ClearAddValue()
	{
		// Blanks the four labels and destroys the run-time labels and arrows by their names. It
		// then hides the arrow and range text, sets the helping friend GUID to -1, and hides the
		// selection mark on every item slot except the last, friend, slot.
		for(int i = 0;i < 4;i++)
		{
			m_otherAttLabelList[i].text = string.Empty;
			if(ComposeAttLabelObj != null)
			{
				GameObject go = GameObject.Find("m_addLabel_fu" + i);
				if(go != null)
				{
					Destroy(go);
				}
				GameObject goup = GameObject.Find("m_addSprite_fu" + i);
				if(goup !=null)
				{
					Destroy(goup);
				}
			}
		}
		m_upspr.color = Color.clear;
		m_AddLabel.text = string.Empty;		
		FaBaoManager.Get().m_UseComposeFriendGuid = -1;
		for(int i = 0;i < m_ComposeItemList.Count-1;i++)
		{
			m_ComposeItemList[i].GetComponent<FaBaoItemButton>().m_seclect.color = Color.clear;	
		}
	}
	public void ClearFriendHelp()
	{
		// Empties only the friend slot at index 3 and leaves FaBaoManager.m_UseComposeFriendGuid
		// unchanged.
		m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend(0,string.Empty);
	}
}
