/*
 * Drives a paged reward board whose pages are the rows of the "total_pay" table, numbered from 1
 * to the table's row count. Get creates the singleton and loads the table. initBoard must then run
 * once to cache the labels, create the item pool, hook the button callbacks and add the arrow
 * animations, because fillPage uses all of them. refresh and refresh_page choose displayVipLevel,
 * and fillPage redraws the labels, reward items, arrows and take button for that level. A level is
 * reachable when the paid amount meets its row's "pay" column, and its award counts as taken when
 * its bit is set in m_iTotalPayFlag.
 */
using UnityEngine;
using System.Collections;
using System;

public class LeiChongBoardManager : UIBase {
	private static LeiChongBoardManager m_Instance;
	public LeiChongBoard m_Board;
	public UILabel CurrentVip { get; set; }
	public UILabel NeededCharge { get; set; }
	public UILabel DetailText { get; set; }
	
	UISprite takeButtonText;
	Table totalPayTable;
	int vipLevelCount;
	/// <summary>
	/// 1-based page index into the totalPayTable rows; its value minus one is also the award's bit
	/// position in m_iTotalPayFlag.
	/// </summary>
	int displayVipLevel;
	VipBoardItemPool itemPool;
	/// <summary>
	/// Raw table strings for the current page's rewards. generateList rebuilds the list, and
	/// fillPage copies it into itemPool in the same order.
	/// </summary>
	private ArrayList vipBoardItemPropList = new ArrayList();
	UISprite rightAnim;
	UISprite leftAnim;
	/// <summary>
	/// Shine effect on the take button; setTakenButton switches it on and off together with the
	/// button's state.
	/// </summary>
	GameObject takenEffect;
	public LeiChongBoardManager()
	{
	}
	public static LeiChongBoardManager Get()
	{
		if (m_Instance == null)
		{
			m_Instance = new LeiChongBoardManager();
			m_Instance.Init();
		}
		return m_Instance;
	}
	public override void Init()
	{
		m_Name = "LeiChongBoardManager";
		m_SrcName = "LeiChongBoard";

		totalPayTable = TableManager.Get().GetTableFrom("total_pay");
	}
	public override void Show(bool isShow)
	{
		if (m_Board != null)
		{
			// Redraws only when opening, and does nothing while the board object is not yet
			// loaded.
			m_Board.gameObject.SetActiveRecursively(isShow);
			if(isShow){
				refresh();
			}
		}
	}
	public void showPage(int index)
	{
		if (m_Board != null)
		{
			m_Board.gameObject.SetActiveRecursively(true);
			// refresh_page clamps the index, so 0 opens page 1 and a value past the last row opens
			// the last page.
			refresh_page(index);
		}
	}
	public void initBoard(bool isShow)
	{
		m_Board.gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
		CurrentVip = m_Board.currentLevel.GetComponent<UILabel>();
		NeededCharge = m_Board.needCharge.GetComponent<UILabel>();
		DetailText = m_Board.detailText.GetComponent<UILabel>();
		// This sprite's name doubles as the button state: setTakenButton writes "lingqu" or
		// "openshop", and SendGetTotalPayAward reads it back.
		takeButtonText = m_Board.takenButton.FindChild("Sprite (lingqu)").GetComponentInChildren<UISprite>();
		CurrentVip.text = string.Empty;
		NeededCharge.text = string.Empty;
		DetailText.text = string.Empty;
		// Number of table rows, used as the last page number.
		vipLevelCount = totalPayTable.GetIniCount();
		itemPool = new VipBoardItemPool(m_Board.item);

		m_Board.rightButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(right);
		m_Board.leftButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(left);
		m_Board.takenButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.SendGetTotalPayAward);
		m_Board.chargeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(chargeClick);
		
		// page anim
		UIAtlas temp_atlas = MainManager.Get().m_Broad.m_goTask.transform.FindChild("Background").GetComponent<UISlicedSprite>().atlas;
		// Animated sprites are added under each arrow button; setPageButtonAnim shows one only
		// when an untaken, reachable award lies in that direction.
		rightAnim = NGUITools.AddChild<UISprite>(m_Board.rightButton.gameObject);
		leftAnim = NGUITools.AddChild<UISprite>(m_Board.leftButton.gameObject);
		
		rightAnim.atlas = temp_atlas;
		leftAnim.atlas = temp_atlas;
		
		UISpriteAnimation rightAnimScript = rightAnim.gameObject.AddComponent<UISpriteAnimation>();
		rightAnimScript.framesPerSecond = 8;
		rightAnimScript.namePrefix = "schong";
		
		UISpriteAnimation leftAnimScript = leftAnim.gameObject.AddComponent<UISpriteAnimation>();
		leftAnimScript.framesPerSecond = 8;
		leftAnimScript.namePrefix = "schong";
		
		// shining effect
		RechargeManager.Get().AddRechargeAniObj(m_Board.chargeButton, true);
		takenEffect = RechargeManager.Get().AddRechargeAniObj(m_Board.takenButton, false);
	}
	void SendGetTotalPayAward()
	{
		// "openshop" means this page's award bit is already set, so the button opens the shop
		// instead of sending another claim.
		if (takeButtonText.spriteName == "openshop")
			ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
		else
		{
			new SendGetTotalPayAward()
			{
				m_Lv = displayVipLevel
			}.Send();
		}
	}
	void chargeClick()
	{
		RechargeManager.Get().Show(true);
	}
	/// <summary>
	/// Called after the server answers a claim. Only the take button is redrawn, from the updated
	/// flag.
	/// </summary>
	public void RecvGetTotalPayAward()
	{
		if (m_Board != null)
			setTakenButton();
	}
	public void refresh()
	{
		// Opens on the lowest reachable level whose award is still untaken; Max keeps the page at
		// 1 or above.
		displayVipLevel = Mathf.Max(1, getMinDisplayLevel());
		if (m_Board != null)
		{
			setPageButtonAnim();
			fillPage();
		}
	}
	public void refresh_page(int index)
	{
		displayVipLevel = Mathf.Clamp(index,1,vipLevelCount);
		if (m_Board != null)
		{
			setPageButtonAnim();
			fillPage();
		}
	}
	public void refreshMoney()
	{
		if (NeededCharge != null)
			NeededCharge.text = getNeededChargeString();
	}
	public bool hasNotTakenAward()
	{
		// getCanOpenLevel is evaluated again on every pass. When it returns 0 the loop never runs
		// and the result is false.
		for (int i=1; i<=getCanOpenLevel(); i++)
		{
			if (!totalPayAwardDidTaken(i))
				return true;
		}
		return false;
	}
	private void fillPage()
	{
		// Angle brackets in the table's detail text become square brackets, the markup form NGUI
		// labels parse.
		DetailText.text = totalPayTable.GetIniData(displayVipLevel.ToString(), "detail").Replace('<', '[').Replace('>', ']');
		CurrentVip.text = getPayed().ToString() + GameUI.Get().GetDicText(10322);
		NeededCharge.text = getNeededChargeString();
		generateList();
		// The pool is resized to this page's reward count before each slot receives its table
		// string.
		itemPool.resize(vipBoardItemPropList.Count);
		for(int i=0; i<vipBoardItemPropList.Count;i++){
			itemPool[i] = vipBoardItemPropList[i] as string;
		}
		
		
		// The arrows are disabled on the first and last page, matching the bounds that left and
		// right enforce.
		if (displayVipLevel == 1)
		{
			MailBoxBoardManager.setButtonActive(m_Board.leftButton, false);
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.leftButton, true);
		}
		if (displayVipLevel == vipLevelCount)
		{
			MailBoxBoardManager.setButtonActive(m_Board.rightButton, false);
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.rightButton, true);
		}
		
		setTakenButton();
	}
	private void setTakenButton()
	{
		int flag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
		// Bit (level - 1) of the flag marks the award as taken; for level 3 the mask is 4.
		int cur_lv = flag & (1 << (displayVipLevel - 1));
		// Visibility first follows reachability: the button is hidden while the paid amount is
		// below this level's pay.
		if (getCanOpenLevel() < displayVipLevel)
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, false);
			takenEffect.SetActiveRecursively(false);
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
			takenEffect.SetActiveRecursively(true);
		}
		// A taken award overrides that: the button stays visible as a shop link, with its shine
		// switched off.
		if (cur_lv > 0)
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
			takenEffect.SetActiveRecursively(false);
			takeButtonText.spriteName = "openshop";
		}
		else
		{
			takeButtonText.spriteName = "lingqu";
		}
		takeButtonText.MakePixelPerfect();
	}
	private bool totalPayAwardDidTaken(int vipLevel)
	{
		int flag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag;
		int cur_lv = flag & (1 << (vipLevel - 1));
		if (cur_lv > 0)
			return true;
		return false;
	}
	private void generateList()
	{
		vipBoardItemPropList.Clear();
		// The material is cleared first, so the model view stays empty until one of the branches
		// below assigns a new one.
		m_Board.modelView.GetComponent<UITexture>().material = null;
		string item1 = totalPayTable.GetIniData(displayVipLevel.ToString(), "item1");
		// "0" in an item column means the slot is empty and is left out of the list.
		if (item1 != "0")
		{
			vipBoardItemPropList.Add(item1);
		}
		string item2 = totalPayTable.GetIniData(displayVipLevel.ToString(), "item2");
		if (item2 != "0")
		{
			vipBoardItemPropList.Add(item2);
		}
		string item3 = totalPayTable.GetIniData(displayVipLevel.ToString(), "item3");
		if (item3 != "0")
		{
			vipBoardItemPropList.Add(item3);
		}
		string item4 = totalPayTable.GetIniData(displayVipLevel.ToString(), "item4");
		if (item4 != "0")
		{
			vipBoardItemPropList.Add(item4);
		}
		string item5 = totalPayTable.GetIniData(displayVipLevel.ToString(), "item5");
		if (item5 != "0")
		{
			vipBoardItemPropList.Add(item5);
		}
		
		int temp_count = 0;
		string equipe = totalPayTable.GetIniData(displayVipLevel.ToString(), "equipe");
		if (equipe != "0")
		{
			vipBoardItemPropList.Add(equipe);
			// Equip and partner entries are split on ';', and the first field is parsed as the id
			// passed to getWeapon; for example "1203;1" gives 1203.
			int equipe_geb = int.Parse(equipe.Split(new char[]{';'})[0]);
			UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y,1.2f);
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(equipe_geb);
			++temp_count;
		}
		// When both equipe and partner are set, the partner's material is assigned last, so it is
		// the one shown.
		string geb_dom = totalPayTable.GetIniData(displayVipLevel.ToString(), "partner");
		if (geb_dom != "0")
		{
			vipBoardItemPropList.Add(geb_dom);
			UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y,1.2f);
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(int.Parse(geb_dom.Split(new char[]{';'})[0]));
			++temp_count;
		}
		// With neither column set, the model with the fixed id 3 is shown so the view is not left
		// empty.
		if (temp_count == 0)
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(3);
		
	}
	/// <summary>
	/// Builds a DataGeneral for the given id, carrying the weapon named in that row's iniWeaponID
	/// column of the "newplayer" table.
	/// </summary>
	DataGeneral getGeneralData(int id)
	{
		DataGeneral data = new DataGeneral();
		data.m_iGeneralId = id;
		Table table_ng = TableManager.Get().GetTableFrom("newplayer");
		int weapon_id = int.Parse(table_ng.GetIniData(id.ToString(), "iniWeaponID"));
		Item eye_candy = Item.GetItem(weapon_id, 0);
		data.m_EquipList.Add(eye_candy);
		return data;
	}
	private void close()
	{
		Show(false);
	}
	private void right()
	{
		// Paging is ignored while UICharacterManager reports a weapon load in progress, and on the
		// last page.
		if (UICharacterManager.Get().loadingWeapon)
			return;
		if (displayVipLevel == vipLevelCount)
			return;
		displayVipLevel++;
		setPageButtonAnim();
		fillPage();
	}
	private void left()
	{
		if (UICharacterManager.Get().loadingWeapon)
			return;
		if (displayVipLevel == 1)
			return;
		displayVipLevel--;
		setPageButtonAnim();
		fillPage();
	}
	// get the money amount
	int getPayed()
	{
		// The stored charge total is divided by 10 with integer division, so 6005 gives 600.
		return GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney / 10;
	}
	// get minimum level to display
	int getMinDisplayLevel()
	{
		// Returns the first reachable level whose bit is clear. With 2 levels reachable and level
		// 1 taken it returns 2; with both taken it returns 3, or the last page if 3 is past it.
		for (int i=1;i<getCanOpenLevel()+1;i++)
		{
			if (!totalPayAwardDidTaken(i))
				return i;
		}
		return Mathf.Clamp(getCanOpenLevel()+1, 1, vipLevelCount);
	}
	// get the level to open for money get
	int getCanOpenLevel()
	{
		// Counts rows from 1 while the paid amount meets each row's pay, stopping at the first row
		// it does not meet. With pays 100, 500, 1000 and 600 paid it returns 2, and it returns 0
		// when row 1 is out of reach.
		int i=1;
		for (; i<=vipLevelCount; i++)
		{
			if (getPayed() < int.Parse(totalPayTable.GetIniData(i.ToString(), "pay")))
				break;
		}
		return i-1;
	}
	// vip page button
	void setPageButtonAnimVisible(UISprite sp, bool visible)
	{
		// Sets only the object's own active flag.
		sp.gameObject.active = visible;
	}
	void setPageButtonAnim()
	{
		setPageButtonAnimVisible(rightAnim,hasRightAward());
		setPageButtonAnimVisible(leftAnim,hasLeftAward());
	}
	private bool hasRightAward()
	{
		if (displayVipLevel == vipLevelCount)
			return false;
		// Looks for an untaken award on the reachable pages after the current one.
		for (int i=displayVipLevel+1;i<getCanOpenLevel()+1;i++)
		{
			if (!totalPayAwardDidTaken(i))
				return true;
		}
		return false;
	}
	private bool hasLeftAward()
	{
		if (displayVipLevel == 1)
			return false;
		// Looks on the pages before the current one, stopping at the last reachable level.
		for (int i=1;i<Mathf.Min(displayVipLevel,getCanOpenLevel()+1);i++)
		{
			if (!totalPayAwardDidTaken(i))
				return true;
		}
		return false;
	}
	string getNeededChargeString()
	{
		int need = int.Parse(totalPayTable.GetIniData(displayVipLevel.ToString(), "pay"));
		int cur = getPayed();
		// Never negative: with pay 1000 and 600 paid it shows 400, and it shows 0 once the
		// threshold is passed.
		return Mathf.Max(0, need - cur).ToString() + GameUI.Get().GetDicText(10322);
	}
}
