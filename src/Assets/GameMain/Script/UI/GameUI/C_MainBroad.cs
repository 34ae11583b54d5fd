/*
 * Drives the main in-game HUD: it finds its widgets by hierarchy path in Awake, registers buttons
 * with the little-button, newcomer-guide and module registries, and then answers show/hide calls
 * from other managers. Update runs a shared full-screen battle countdown and, every frame, slides
 * the bottom bar, the skill shortcut row and the top-right button strip towards their shown or
 * hidden positions. Module buttons live in m_ModuleList, keyed by (int)EM_MODULES, and are opened
 * or closed by player level against thresholds from the globalconf table. The static tip and
 * countdown fields are filled by an instance's Awake, so the static entry points need that
 * instance to have woken first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class MainBroad : MonoBehaviour
{	
	/// <summary>
	/// Resting scale of the online-reward badge; the pulse starts from it and returns to it when
	/// the countdown or last-award look is applied.
	/// </summary>
	Vector3 tempOldScale = Vector3.one; //在线奖励状态前
	public bool IsOnce = true; //是否播放动画 只能播放一次
	
	/// <summary>
	/// Colour components are divided by 255 because Unity colours take 0–1; this tint marks the
	/// online-reward button as claimable.
	/// </summary>
	Color m_faGuang = new Color(255f/255f, 192f/255f, 14f/255f, 1);
	Color m_gry = Color.gray;	
	Color m_common = Color.white;	
	
	UISlider m_SliderExp;//经验进度条
	GameObject m_goGuaJi;//挂机按钮
	public GameObject m_goTask;//任务按钮
	GameObject m_goExit;//退出按钮
	/// <summary>
	/// These fields are static so that static methods such as SetTipsByID and BattleBegin can reach
	/// the widgets, which InitValue assigns.
	/// </summary>
	static GameObject m_goTips;//提示信息
	static UILabel m_lblTips;//提示内容显示
	static public UISprite s_sprTipsBg;//提示信息背景
	static UISprite m_sprTipsLeft;//左
	static UISprite m_sprTipsRight;//右
	static UISprite m_sprTipsTop;//上
	static UISprite m_sprTipsBottom;//下
	static Table m_TipsTable;    
	UILabel m_MapName;//小地图场景名称
	UILabel m_MapPos;//小地图坐标点
	/// <summary>
	/// tempScale and isMax hold the online-reward pulse between calls: isMax picks whether the next
	/// step shrinks or grows the badge.
	/// </summary>
	Vector3 tempScale;//试图放大缩小变量
	bool isMax;
	
	UILabel m_lblOnlineTime;//在线奖励倒计时 - 上限
	UILabel m_lblOnLineCnt;// 0/3次
	
	UISprite m_sprOnline;//在线奖励按钮贴图
	GameObject m_goOnline;//在线奖励UIbutton组件所挂物体
	BoxCollider m_btBoxColliderOnline;//碰撞盒
	
	/// <summary>
	/// True means the top-right strip slides toward x = 225 and false toward x = 0;
	/// SetHideRightButs flips it and Reset sets it back to true.
	/// </summary>
	bool m_bRightIBeginHide = true;
	Transform m_tfRight;//顶部右面按钮
	ETimer m_hideTimer = new ETimer();
	ETimer m_RihtTimer = new ETimer();
	/// <summary>
	/// Working position of the top-right strip; TickHideButs moves only its x and writes the whole
	/// vector to m_tfRight each frame.
	/// </summary>
	Vector3 m_vRight = new Vector3(225, -133.8441f, 0);
	bool m_bstart;
	Transform m_tfBottom;//底部按钮
	/// <summary>
	/// Working position of the bottom bar; y moves between -86 (hidden) and -5 (shown), and the
	/// skill shortcut row is offset from it.
	/// </summary>
	Vector3 m_vBottom = new Vector3(0, -86, 0);
	UISprite m_sprJianTou;//按钮方向控制
	//new message instructions
	UILabel m_noticeLabel;
	UISprite m_noticeCircle;
	UILabel m_noticeLabel2;
	UISprite m_noticeCircle2;
	
	GameObject m_goBattleOrder;//战斗排序按钮
	UICheckbox m_CheckAutoBattle;//自动连续选择按钮
	
	GameObject m_goJingJi;//   挑战
	GameObject m_goDazuo;//  打坐
	GameObject m_goHuodong;//   活动
	GameObject m_goShouchong;//  首冲
	GameObject m_goLiXianJingJi;//离线竞技
	GameObject m_goQiandao;    //   签到
	GameObject m_goKuaiSuWanCheng;//快速完成
	GameObject m_goChongZhiSongHaoLi;//充值送礼
	GameObject m_goBati;//任务霸体
	public GameObject m_goHell;//  聊天
	public GameObject m_goSky;//    技能
	public GameObject m_goShou;//    副本
	GameObject m_goManManXiXingLu;//满满熙熙路
	GameObject m_goLeiJiDengLu;//累计登陆
	GameObject m_goDingHaiShenZhen;//定海神针
	UISprite m_activityAnim; //活动按钮上的动画贴图
	GameObject m_goAllTopPartner;//小伙伴
	GameObject m_goFriend;//   好友
	GameObject m_goEmail;//   邮件 new message instructions
	public GameObject m_goLun1;
    public GameObject m_goLun2;
    public GameObject m_goYou;//   好友
    public PartnerHeadsBoard m_Partner;	//伙伴头像面板
	
	/// <summary>
	/// One-shot flags for the Close…Animation methods; once a flag is set, later calls skip the
	/// child lookup and do nothing.
	/// </summary>
	bool m_HuodongisClick=false;
	bool isClick=false;
	bool m_ShouchongisClick=false;
	bool m_DingHaiShenZhenisClick=false;
	bool m_LeiJiDengLuClick=false;
	bool m_ManManXiXingLuisClick=false;
	/// <summary>
	/// Per-second timer for the battle countdown started by BattleBegin and stepped in Update.
	/// </summary>
	static ETimer m_ScreenTipsTimer = new ETimer();
	static Vector3 m_v3Temp = Vector3.zero;
	static Vector3 m_v3Temp2 = Vector3.zero;
	static Vector3 m_v3Temp3 = Vector3.zero;
	static UILabel m_ScreenTips;//大提示
	static Color m_ScreenTipsColor;
	public static bool m_bIsBegin = false;
	/// <summary>
	/// Countdown ticks left; BattleBegin sets it to 3 and Update decrements it once per timer tick.
	/// </summary>
	static int m_iCntDown = 3;
	static ETimer s_Timer = new ETimer();
	/// <summary>
	/// Static, so the bottom-bar hide state is shared by every MainBroad and survives instance
	/// changes; SetHideButs flips it.
	/// </summary>
	public static bool s_bBeginHide = true;
	
	/// <summary>
	/// Written by SetJingJi and read by Finish1 when the player confirms the challenge popup; Reset
	/// clears it to 0.
	/// </summary>
	long m_GUID;//挑战人的guid
	
	/// <summary>
	/// Found lazily by TickHideButs, because the shortcut board is a separate spawned object that
	/// may not exist yet.
	/// </summary>
	Transform m_tfSkill;
	/// <summary>
	/// Filled once in InitValue with 16 entries; InitModule and OpenBut index several keys
	/// directly, so those entries must exist.
	/// </summary>
	Dictionary<int ,ModuleCell> m_ModuleList = new Dictionary<int, ModuleCell>();
	
	/// <summary>
	/// globalconf table, loaded at the end of Awake and read by OpenBut and KuaiSuWanCheng; neither
	/// works before Awake has run.
	/// </summary>
	Table temp;
	
	void Awake()
	{
		// Widgets are looked up first so the font broadcasts below reach labels that InitValue has
		// just configured.
		InitValue();
		// DontRequireReceiver lets the message pass over children that have no SetLabel or
		// SetLabelSize handler without raising an error.
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize",22, SendMessageOptions.DontRequireReceiver);
		UIAnchor anchor = transform.GetComponent<UIAnchor>();
		anchor.uiCamera = GameUI.Get().m_UICamera;
		temp=TableManager.Get().GetTableFrom("globalconf");
	}
	
	// Use this for initialization
	void Start () 
	{	
		// Registers this board with MainManager before anything else so calls routed through
		// MainManager during the rest of Start can reach it.
		MainManager.Get().m_Broad = this;	
		m_goTips.SetActiveRecursively(false);
		SetChongzhiSprite();
		// MainChatLabel was assigned in InitValue during Awake, so this check normally passes; the
		// label is re-laid out to fit the bottom panel.
		if (ChatManager.Get().MainChatLabel != null)
		{
			ChatManager.Get().MainChatLabel.lineWidth = 390;
			ChatManager.Get().MainChatLabel.multiLine = true;
			ChatManager.Get().MainChatLabel.pivot = UIWidget.Pivot.TopLeft;
			ChatManager.Get().MainChatLabel.SetLabelSize(21f); 
			ChatManager.Get().MainChatLabel.transform.localPosition = new Vector3(-295, 39, -3);
		}
		///安卓渠道 navigation button
		UISprite spr=transform.FindChild("M_center/bottom/plane/But(yonghuzhogxin)/Background").GetComponent<UISprite>();
		// For this login type the button is hidden by zeroing its parent's scale; for any other
		// type only its sprite is replaced.
		if(LoginData.m_LoginType == Login_Type.ias__qy)
		{
			spr.transform.parent.localScale=Vector3.zero;
		}
		else
		{
			spr.spriteName="genghuanyonghu";
		}
		// InitModule needs m_ModuleList, which InitValue filled in Awake.
		InitModule();
		// LoadMuster reports false while MusterManager has no mbd and true once m_Partner has been
		// moved under it.
		new LoadCommond(LoadMuster);
		// The main UI is shown only after modules are initialised, so buttons appear in their
		// checked state.
		MainManager.Get().Show(true);
	}
	
	void InitValue()
	{
		// Every lookup below uses a fixed hierarchy path; if a path is renamed, FindChild returns
		// null and the following call throws.
		m_SliderExp = transform.FindChild("M_center/Progress Bar").GetComponent<UISlider>();
		transform.FindChild("M_Right").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		transform.FindChild("M_top").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		transform.FindChild("M_center").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		transform.FindChild("M_Left").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		m_goTask = transform.FindChild("M_Left/left/Button(5task)").gameObject;
		m_goTips = transform.FindChild("Tips").gameObject;
		m_lblTips = m_goTips.transform.FindChild("Label").GetComponent<UILabel>();
		m_lblTips.SetLabel( GameUI.Get().m_MyFont, - 2.0F );
		m_lblTips.SetLabelSize(22f);
		UISprite sprite = transform.FindChild("M_center/bottom/plane/b_but/SlicedSprite (dadi)").GetComponent<UISprite>();
		sprite.atlas = GameUI.Get().m_PubBGAtlas;
		sprite.spriteName = "dadi";
		sprite.MakePixelPerfect();
		m_ScreenTips = transform.FindChild("Label(ScreenTips)").GetComponent<UILabel>();	
		m_ScreenTips.SetLabel( GameUI.Get().m_MyFont, - 2.0F );
		m_ScreenTips.SetLabelSize(22f);
		m_ScreenTips.color = new Color(1,0,0,0);
		m_ScreenTips.transform.localScale = new Vector3(66,66,1);
		m_ScreenTipsColor = m_ScreenTips.color;
		// Unlike the others, this uses GameObject.Find, which searches the whole scene rather than
		// this object's children.
		m_goExit = GameObject.Find("M_top/Top/Button(4chubing)");
		m_MapName = transform.FindChild("M_top/Map/Label").GetComponent<UILabel>();
		m_MapName.SetLabel(GameUI.Get().m_MyFont);
		m_MapPos = transform.FindChild("M_top/Map/Label(zuobiao)").GetComponent<UILabel>();
		m_MapPos.SetLabel(GameUI.Get().m_MyFont);
		m_MapPos.SetLabelSize(22f);
		m_MapPos.color = new Color(1,1,1,0);
		
		m_lblOnlineTime = transform.FindChild("M_top/Top/top/But(1online)/Label").GetComponent<UILabel>();
		m_sprOnline = transform.FindChild("M_top/Top/top/But(1online)/bg/Background").GetComponent<UISprite>();
		m_lblOnLineCnt = transform.FindChild("M_top/Top/top/But(1online)/bg/Label").GetComponent<UILabel>();
		m_goOnline = transform.FindChild("M_top/Top/top/But(1online)/bg").gameObject;
		m_btBoxColliderOnline = transform.FindChild("M_top/Top/top/But(1online)").GetComponent<BoxCollider>();
		m_goKuaiSuWanCheng = transform.FindChild("M_top/Top/But(7kuaisuwancheng)").gameObject;
		
		m_tfRight = transform.FindChild("M_top/t_r_but");
		m_sprJianTou = transform.FindChild("M_top/t_r_but/Button(<)/Background").GetComponent<UISprite>();
		//new message instructions
		m_noticeLabel = transform.FindChild("M_top/t_r_but/Notice/Label").GetComponent<UILabel>();
		m_noticeCircle = transform.FindChild("M_top/t_r_but/Notice/Sprite (quan)").GetComponent<UISprite>();
		m_noticeLabel2 = transform.FindChild("M_top/t_r_but/Notice2/Label").GetComponent<UILabel>();
		m_noticeCircle2 = transform.FindChild("M_top/t_r_but/Notice2/Sprite (quan)").GetComponent<UISprite>();
		
		m_tfBottom = transform.FindChild("M_center/bottom/plane");
		m_goBattleOrder = transform.FindChild("M_Right/right/battleOrder").gameObject;
		m_goJingJi = transform.FindChild("M_center/bottom/plane/Button(challenge)").gameObject;
		m_goDazuo = transform.FindChild("M_top/Top/But(3dazuo)").gameObject;
		m_goHuodong = transform.FindChild("M_top/Top/But(3huodong)").gameObject;
		m_goShouchong = transform.FindChild("M_top/Top/top/But(ShouChong)").gameObject;
		m_goChongZhiSongHaoLi = transform.FindChild("M_top/Top/top/But(8chongzhituisong)").gameObject;
		m_goLiXianJingJi = transform.FindChild("M_center/bottom/plane/b_but/But(6lixianJingji)").gameObject;
		m_CheckAutoBattle = transform.FindChild("M_Right/right/battleOrder/Button(followBattle)").GetComponent<UICheckbox>();
		m_activityAnim = transform.FindChild("M_top/Top/But(3huodong)/Sprite (schong1)").GetComponent<UISprite>();
		// The chat label is handed to ChatManager here, so Start and other systems can lay it out
		// and write to it.
		ChatManager.Get().MainChatLabel = m_tfBottom.FindChild("Chat/Label").GetComponent<UILabel>();
		m_goQiandao = transform.FindChild("M_top/Top/But(5qiandao)").gameObject;
		m_goGuaJi = transform.FindChild("M_top/Top/Button(1guaji)").gameObject;
		
		m_Partner = transform.FindChild("M_Left/Item").GetComponent<PartnerHeadsBoard>();
		m_goHell = transform.FindChild("M_center/bottom/plane/Button(1di)").gameObject;
		m_goSky = transform.FindChild("M_center/bottom/plane/Button(2tian)").gameObject;
		m_goShou = transform.FindChild("M_center/bottom/plane/Button(3shou)").gameObject;
		m_goFriend = transform.FindChild("M_center/bottom/plane/Button(you)").gameObject;
		m_goEmail = transform.FindChild("M_center/bottom/plane/Button(email)").gameObject;
        m_goLun1 = transform.FindChild("M_center/bottom/plane/Button(lun1)").gameObject;
        m_goLun2 = transform.FindChild("M_center/bottom/plane/Button(lun2)").gameObject;
        // Same path as m_goFriend, so both fields refer to one object.
        m_goYou = transform.FindChild("M_center/bottom/plane/Button(you)").gameObject;
        m_goBati = transform.FindChild("M_top/Top/But(4Bati)").gameObject;
		m_goManManXiXingLu = transform.FindChild("M_top/Top/top/Button(lianxulogin)").gameObject;
		m_goLeiJiDengLu = transform.FindChild("M_top/Top/top/Button(leijilogin)").gameObject;
		m_goDingHaiShenZhen = transform.FindChild("M_top/Top/But(dinghaishenzhen)").gameObject;
		m_goAllTopPartner = transform.FindChild("M_top/Top/top").gameObject;	
		GameObject m_1Role = transform.FindChild("M_center/bottom/plane/b_but/But(1role)").gameObject;
		// Each bottom-bar button is registered under its LittleButManager type before Init is
		// called once for all of them.
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_SKY, m_goSky.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_HELL, m_goHell.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_XIANG, m_goShou.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_DOU, m_goJingJi.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_FRIEND, m_goFriend.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_EMAIL, m_goEmail.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_LUN1, m_goLun1.GetComponent<LittleButton>());
		LittleButManager.Get().Add(LittleButManager.TYPE.TYPE_LUN2, m_goLun2.GetComponent<LittleButton>());
		LittleButManager.Get().Init();
		
		// Registers targets for the newcomer guide: the outer index picks a guide entry and the
		// inner number a step, e.g. the role button is step 2 of entries 12, 22, 24 and 26.
		NewComerGuideManager.Get().m_Dic[12].Add(2,m_1Role);
		NewComerGuideManager.Get().m_Dic[9].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(3skill)").gameObject);
		NewComerGuideManager.Get().m_Dic[14].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(2bag)").gameObject);
		NewComerGuideManager.Get().m_Dic[15].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(5xiulianchang)").gameObject);		
		NewComerGuideManager.Get().m_Dic[19].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(4lead)").gameObject);
		NewComerGuideManager.Get().m_Dic[22].Add(2, m_1Role);
		NewComerGuideManager.Get().m_Dic[24].Add(2, m_1Role);
		NewComerGuideManager.Get().m_Dic[23].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(4lead)").gameObject);
		
		NewComerGuideManager.Get().m_Dic[20].Add(1, transform.FindChild("M_Right/right/battleOrder/Button(autoBattle)").gameObject);

		NewComerGuideManager.Get().m_Dic[26].Add(2, m_1Role);
			
		// The UI camera's Anchor is registered for several guide steps that target the whole
		// screen rather than a single button.
		GameObject anchor = GameUI.Get().m_UICamera.transform.FindChild("Anchor").gameObject;
		NewComerGuideManager.Get().m_Dic[16].Add(1, anchor);
		NewComerGuideManager.Get().m_Dic[16].Add(2, anchor);					
		NewComerGuideManager.Get().m_Dic[16].Add(5, anchor);	
		NewComerGuideManager.Get().m_Dic[16].Add(7, anchor);			
		NewComerGuideManager.Get().m_Dic[17].Add(3, anchor);
		
		NewComerGuideManager.Get().m_Dic[28].Add(1, anchor);
		NewComerGuideManager.Get().m_Dic[12].Add(6, anchor);		
		NewComerGuideManager.Get().m_Dic[22].Add(8, anchor);
		
		NewComerGuideManager.Get().m_Dic[16].Add(11, m_goExit);		
		NewComerGuideManager.Get().m_Dic[18].Add(3, m_goExit);	
		
		NewComerGuideManager.Get().m_Dic[21].Add(1, m_goDazuo);
				
		NewComerGuideManager.Get().m_Dic[29].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(7xianyu)").gameObject);
		
		NewComerGuideManager.Get().m_Dic[25].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(4lead)").gameObject);
		NewComerGuideManager.Get().m_Dic[25].Add(11, transform.FindChild("M_center/bottom/plane/b_but/But(7shop)").gameObject);
			
		NewComerGuideManager.Get().m_Dic[27].Add(2, transform.FindChild("M_center/bottom/plane/b_but/But(5xiulianchang)").gameObject);
		
		// The keys are the module enum cast to int; BubbleTitle and the TanHao methods take these
		// same ints from callers.
		m_ModuleList.Add((int)EM_MODULES.ROLE, transform.FindChild("M_center/bottom/plane/b_but/But(1role)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.BAG, transform.FindChild("M_center/bottom/plane/b_but/But(2bag)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.TEAM, transform.FindChild("M_center/bottom/plane/b_but/But(4lead)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.XIULIANCHANG, transform.FindChild("M_center/bottom/plane/b_but/But(5xiulianchang)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.SKILL, transform.FindChild("M_center/bottom/plane/b_but/But(3skill)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.XIANYU, transform.FindChild("M_center/bottom/plane/b_but/But(7xianyu)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.SHOP, transform.FindChild("M_center/bottom/plane/b_but/But(7shop)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.SYSTEMSETTING, transform.FindChild("M_center/bottom/plane/b_but/But(9sets)").GetComponent<ModuleCell>());
		// Reuses objects found above, so m_goLiXianJingJi and m_goLeiJiDengLu must be assigned
		// before these Adds.
		m_ModuleList.Add((int)EM_MODULES.OFFLINEARENA, m_goLiXianJingJi.GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.WING, transform.FindChild("M_center/bottom/plane/b_but/But(5chibang)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.FABAO, transform.FindChild("M_center/bottom/plane/b_but/But(8fabao)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.LEIJILOGIN, m_goLeiJiDengLu.GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.ONLINEREWARD, transform.FindChild("M_top/Top/top/But(1online)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.RECHARGEREWARD, transform.FindChild("M_top/Top/top/But(8chongzhituisong)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.FIRSTRECHARGE, transform.FindChild("M_top/Top/top/But(ShouChong)").GetComponent<ModuleCell>());
		m_ModuleList.Add((int)EM_MODULES.CONTINUOUSLOGIN, transform.FindChild("M_top/Top/top/Button(lianxulogin)").GetComponent<ModuleCell>());
	}
	
	/// <summary>
	/// Moves the partner heads panel under the muster board at a fixed offset; it does nothing and
	/// returns false until that board exists.
	/// </summary>
	bool LoadMuster()
	{
		if (MusterManager.Get().mbd == null)
		{
			return false;
		}
		m_Partner.transform.parent = MusterManager.Get().mbd.transform;
		m_Partner.transform.localPosition = new Vector3(40, -150, 0);
		return true;
	}
	
	//活动按钮动画(获取活动贴图)
	public UIAtlas GetAtlas()
	{
		return m_activityAnim.atlas;
	}

	/// <summary>
	/// Brings the HUD back to its default state: refreshes exp and map name, hides tips, the
	/// challenge button and email notice, rechecks the sign-in button and reapplies level-gated
	/// modules.
	/// </summary>
	public void Reset()
	{
		SetExp();
		m_bRightIBeginHide = true;
		m_goTips.SetActiveRecursively(false);
		SetJingJi(false, 0);
		SetMapName();
		CheckDongTianBut();
		if (FriendManager.Get().frdBroad != null)
		{
			FriendManager.Get().frdBroad.InitClose();
		}
		// false re-evaluates every gated module with Open or Close, without queuing first-open
		// guides.
		OpenBut(false);
		// Clears any bubble and exclamation markers left over from before the reset.
		foreach(ModuleCell cell in m_ModuleList.Values)
		{
			cell.BubbleClose();
			cell.TanHaoClose();
		}
		// new message instructions
		SetEmailNotice(0);
	}
	
	//设置经验值
	public void SetExp()
	{
		// Both values are cast to float so the ratio is fractional, e.g. 250 / 1000 gives 0.25; a
		// need of 0 gives infinity or NaN instead of an exception.
		m_SliderExp.sliderValue = (float)GameMain.m_sGameMain.m_Me.GetCurExp()
										/(float)GameMain.m_sGameMain.m_Me.GetNeedExp();
	}
	
	
	//使用TableID显示Tips信息
	static public void SetTipsByID( int TipsID , bool isShow)
	{
		string TipsContent = string.Empty;
		SetTipsByContent(TipsContent, isShow);
	}

	/// <summary>
	/// The countdown runs only while BattleBegin has set m_bIsBegin; each timer tick counts 3 → 2 →
	/// 1 → 0 → -1, and on the fourth tick the overlay hides.
	/// </summary>
	void Update()
	{
		//全屏倒计时
		if(m_bIsBegin && s_Timer.TimePass(1f))
		{
			--m_iCntDown;
			if(m_iCntDown > 0)
			{
				m_ScreenTips.text = string.Empty;
			}
			else if(m_iCntDown == 0)
			{
				m_ScreenTips.text = string.Empty;
			}
			else
			{
				// Reached at -1: stops the timer, fades the label back to alpha 0 and lifts the
				// input block that BattleBegin put on.
				m_bIsBegin = false;
				s_Timer.Stop();
				m_ScreenTipsColor.a = 0;
				m_ScreenTips.color = m_ScreenTipsColor;
				ForbidOperate.Get().ForbidOtherOperate(m_ScreenTips.gameObject,false);
			}
		}
		// Called every frame so the slide animations keep moving whether or not a countdown is
		// running.
		TickHideButs();
	}
	
	/// <summary>
	/// Restarting the timer before setting the flag makes the first tick come a full second after
	/// this call, even if a countdown was already running.
	/// </summary>
	static public void BattleBegin()
	{
		s_Timer.Stop();
		s_Timer.Start();
		m_bIsBegin = true;
		m_ScreenTipsColor.a = 1;
		m_iCntDown = 3;
		m_ScreenTips.color = m_ScreenTipsColor;
		m_ScreenTips.text = string.Empty;
		// Other input is blocked until Update reaches the end of the countdown and releases it.
		ForbidOperate.Get().ForbidOtherOperate(m_ScreenTips.gameObject,true);
		m_ScreenTips.transform.localPosition = new Vector3(0,0,-100);
	}


	
	//设置退出按钮
	public void SetExitButton(bool isShow)
	{
		m_goExit.SetActiveRecursively(isShow);
	}
	
	//排序按钮显示
	public void SetBattleOrderbut(bool isShow)
	{
		// Showing needs a helpful partner or at least one non-zero partner id in the arrangement
		// list; otherwise a show request leaves the button as it was.
		if (isShow)
		{
			if (HelpfulPartnerManager.Get().HasHelpfulPartner())
			{
				m_goBattleOrder.SetActiveRecursively(true);
				m_CheckAutoBattle.isChecked = true;
			}
			else 
			{
				// Stops at the first non-zero id, so one arranged partner is enough to show the
				// button.
				foreach (int partnerId in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList)
				{
					if (partnerId != 0)
					{
						m_goBattleOrder.SetActiveRecursively(true);
						m_CheckAutoBattle.isChecked = true;
						break;
					}
				}
			}
		}
		else 
		{
			m_goBattleOrder.SetActiveRecursively(false);
		}
	}

	//设置打坐按钮显示
	public void SetDazuoBut( bool isShow )
	{
		if (m_goDazuo != null)
		{
			m_goDazuo.SetActiveRecursively( isShow );
		}	
	}
	
	/// <summary>
	/// Hides the attention sprite on the activity button by zeroing its alpha; the flag makes this
	/// happen once.
	/// </summary>
	public void CloseHuodongAnimation()
	{
		if(!m_HuodongisClick)
		{
			m_goHuodong.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha=0;
			m_HuodongisClick=true;
		}
	}
	
	//设置活动按钮显示
	public void SetHuodongBut( bool isShow )
	{
		if (m_goHuodong != null)
		{
			m_goHuodong.SetActiveRecursively( isShow );
		}	
	}
	
	//充值送礼
	public void CloseHaoLiAnimation()
	{
		if(!isClick)
		{
			m_goChongZhiSongHaoLi.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha=0;
			isClick=true;
		}
	}
	
	//充值送礼
	public void SetChongZhiSongHaoLi( bool isShow )
	{
		if (m_goChongZhiSongHaoLi != null)
		{
			m_goChongZhiSongHaoLi.SetActiveRecursively( isShow );
		}	
	}
	
	public void CloseShouchongAnimation()
	{
		if(!m_ShouchongisClick)
		{
			m_goShouchong.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha=0;
			m_ShouchongisClick=true;
		}
	}
	
	//设置首充按钮
	public void SetShouchongBut( bool isShow )
	{
		if (m_goShouchong != null)
		{
			m_goShouchong.SetActiveRecursively( isShow );
		}	
	}
	
	/// <summary>
	/// Shows or hides the m_goLiXianJingJi button; a null field is skipped.
	/// </summary>
	public void SetPaihangbangBut( bool isShow )
	{
		if (m_goLiXianJingJi != null)
		{
			m_goLiXianJingJi.SetActiveRecursively( isShow );
		}	
	}
	
	//设置顶部右上角按钮
	public void SetAllTopBut(bool isShow)
	{
		if (m_goAllTopPartner != null)
		{
			// Hidden by moving far off to x = 50000 and disabling child UIPanels rather than
			// deactivating the object.
			m_goAllTopPartner.transform.localPosition = isShow ? Vector3.zero : new Vector3(50000,0,0);
			UIPanel[] panels = m_goAllTopPartner.GetComponentsInChildren<UIPanel>();
			foreach (UIPanel setting in panels)
			{
				setting.enabled = isShow;
			}
		}
	}
	
	//设置双人组队模式界面
	public void SetMapTiaoXian(bool isEnable)
	{
	}
	
	//new message instructions
	public void SetEmailNotice(int count)
	{
		// Any positive count writes the number to both notice labels, shows their circles and the
		// email button; zero or negative clears and hides them.
		if (count>0)
		{
				m_noticeLabel.text=count.ToString();
				m_noticeCircle.alpha=1;
				m_noticeLabel2.text=count.ToString();
				m_noticeCircle2.alpha=1;
							m_goEmail.SetActiveRecursively(true);
		}
		else
		{
			m_noticeLabel.text=string.Empty;
			m_noticeCircle.alpha=0;
			m_noticeLabel2.text=string.Empty;
			m_noticeCircle2.alpha=0;
			m_goEmail.SetActiveRecursively(false);
		}
	}
	
	//显示场景名称
	public void SetMapName()
	{
		if (m_MapName != null)
		{
			m_MapName.text = GameMain.m_sGameMain.m_CurSceneChineseName;
		}
	}
	
	//小地图坐标
	public void SetMapPos()
	{
		if (m_MapPos != null)
		{
			// Converts world position to map coordinates by adding half the scene size, then
			// rounds with +0.5 and truncation, e.g. x = -30 in a 200-wide scene gives -30 + 100 +
			// 0.5 = 70.5, shown as 70.
			Vector3 CurPos = GameMain.m_sGameMain.m_Me.GetPosition();
			Vector3 SceneSize = GameMain.m_sGameMain.m_SceneSize;
			m_MapPos.text = ((int)(CurPos.x + SceneSize.x*0.5f + 0.5f)).ToString() + ":" + ((int)(CurPos.z + SceneSize.z*0.5f + 0.5f)).ToString();
		}
	}
	//设置在线奖励按钮
	public void SetOnlineBut(bool isShow)
	{
		if (m_goOnline != null)
		{
			// Hides by scaling the parent to zero, leaving it active.
			if (isShow)
			{
				m_goOnline.transform.parent.localScale = Vector3.one;
			}
			else
			{
				m_goOnline.transform.parent.localScale = Vector3.zero;
			}
		}
	}
	
	//设置在线奖励状态
	public void SetOnlineTime( int TimeSpan )
	{
		// Called with seconds left: positive shows the countdown, zero or less shows either the
		// final-award look or the claimable pulse.
		if (m_lblOnlineTime != null)
		{	
			// The remaining-claims label is refreshed on every call, whatever the branch.
			m_lblOnLineCnt.text = MainManager.Get().m_OnLineAwardRemainNum.ToString();
			if (TimeSpan > 0)
			{
				//改为显示倒计时状态
				if(m_btBoxColliderOnline.enabled || !m_lblOnlineTime.enabled 
					|| m_btBoxColliderOnline.gameObject.active)
				{
					m_btBoxColliderOnline.enabled = false;//倒计时中，不显示按钮效果
					m_lblOnlineTime.enabled = true;
					m_sprOnline.color = m_common;
				}
				// Resets any pulse scale left from the claimable state.
				m_goOnline.transform.localScale = tempOldScale;
				// Seconds are converted to milliseconds for TimeFormat, e.g. 90 becomes 90000.
				m_lblOnlineTime.text = BufferBroad.Get().TimeFormat(TimeSpan * 1000);
			}
			//当倒计时为0秒，且m_sprOnline不为空，说明只有在线奖励没使用完的时候走进if，而其他的可以忽略
			else if (TimeSpan <= 0 && m_sprOnline != null)
			{
				//最后一次在线奖励，view改变
				if (MainManager.Get().m_LastOnLineAward == true)
				{
					
					//如果是最后一次在线奖励
					if(m_btBoxColliderOnline.enabled || !m_lblOnlineTime.enabled 
						|| m_btBoxColliderOnline.gameObject.active)
					{
						// After the last award the button becomes inert: no collider, no countdown
						// text and its object deactivated.
						m_btBoxColliderOnline.enabled=false;
						m_lblOnlineTime.enabled = false;
						m_sprOnline.color = m_common;
						m_btBoxColliderOnline.gameObject.SetActiveRecursively(false);
					}
					m_goOnline.transform.localScale = tempOldScale;//恢复大小
				}
				//不是最后一次在线奖励，改变状态为“点击领取”，如果状态和上一次状态一样，则不重复执行，以免不断的显示点击多少次的动画
				else
				{
					//改为显示“点击领取”
					if(!m_btBoxColliderOnline.enabled || m_lblOnlineTime.enabled 
						|| !m_btBoxColliderOnline.gameObject.active)
					{
						m_btBoxColliderOnline.enabled = true;
						m_sprOnline.color = m_faGuang;
						m_lblOnlineTime.enabled = false;
						// Entering the claimable state restarts the pulse from the resting scale
						// in the growing direction.
						isMax = false;
						tempScale = tempOldScale;
						m_btBoxColliderOnline.gameObject.SetActiveRecursively(true);
					}
					if (!isMax)
					{
						// Each call changes the scale by 0.8 × Time.deltaTime; called every frame,
						// the badge swings between 0.8 and 1.0 about every quarter second.
						tempScale.x += 1.2f * Time.deltaTime / 1.5f;
						tempScale.y += 1.2f * Time.deltaTime / 1.5f;
						tempScale.z = 1.0f;
						m_goOnline.transform.localScale = tempScale;
						// Starting at 1.0, the first growing step already passes 1.0, so the pulse
						// turns to shrinking on its first call.
						if (tempScale.x >= 1.0f)
						{	
							isMax = true;
						}
					}
					else
					{
						tempScale.x -= 1.2f * Time.deltaTime / 1.5f;
						tempScale.y -= 1.2f * Time.deltaTime / 1.5f;
						tempScale.z = 1.0f;
						m_goOnline.transform.localScale = tempScale;
						if (tempScale.x <= 0.8f)
						{
							isMax = false;
						}
					}
				}
			}
		}
	}
	
	public void SetHideButs()
	{
		// Only flips the static flag; TickHideButs does the sliding over the following frames.
		s_bBeginHide = !s_bBeginHide;
	}
	
	public void ImmediateHideButs()
	{
		// Sets the target and the working position at once; the bar jumps to -86 when the next
		// TickHideButs writes m_vBottom.
		s_bBeginHide = true;
		m_vBottom.y = -86;
	}
	
	public void SetHideRightButs()
	{
		// Only flips the flag; the strip slides in TickHideButs.
		m_bRightIBeginHide = !m_bRightIBeginHide;
	}
	
	void TickHideButs()
	{
		// Until the shortcut board is found, every frame searches for it by name and calls
		// SetShortcutUI, including the frame it is found.
		if ( m_tfSkill==null)
		{
			GameObject go=GameObject.Find("MShortcutBroad(Clone)/Shortcuts");
			if(go!=null)
			{
				m_tfSkill=go.transform;
			}
			MainManager.Get().SetShortcutUI();
		}
		// At 258 units per second the bar covers the 81 units between -5 and -86 in about 0.31 s;
		// the last step can pass the limit, and the next frame snaps back to it.
		if(s_bBeginHide)
		{
			if(m_tfBottom.localPosition.y > -86) //上
			{
				m_vBottom.y -= 258.0f * Time.deltaTime;
			}
			else
			{
				m_vBottom.y = -86;
			}
		}
		else
		{
			if(m_tfBottom.localPosition.y < -5) //下
			{
				m_vBottom.y += 258.0f * Time.deltaTime;
			}
			else
			{
				m_vBottom.y = -5;
			}
		}
		// The bar is always rewritten from m_vBottom, so anything else that moves it is
		// overwritten the next frame.
		m_tfBottom.localPosition = m_vBottom;
		// The shortcut row follows the bar at offset m_text, e.g. with the bar at y = -86 it sits
		// at (-254.5, 74, 5).
		if(m_tfSkill!=null)
		m_tfSkill.localPosition = m_text+m_vBottom;
		
		// At 675 units per second the strip crosses the 225 units between 0 and 225 in one third
		// of a second; the arrow sprite is swapped only when it reaches an end.
		if(m_bRightIBeginHide)
		{
			if(m_tfRight.localPosition.x < 225) //右
			{
				m_vRight.x += 675.0f * Time.deltaTime;
			}
			else
			{
				m_vRight.x = 225;
				m_sprJianTou.spriteName = "shousuo (1)";
				m_sprJianTou.MakePixelPerfect();
			}
		}
		else
		{
			if(m_tfRight.localPosition.x  > 0 )//左
			{
				m_vRight.x -= 675.0f * Time.deltaTime;
			}
			else
			{
				m_vRight.x = 0;
				m_sprJianTou.spriteName = "shousuo (2)";
				m_sprJianTou.MakePixelPerfect();
			}
		}
		// As with the bottom bar, m_vRight is rewritten to the transform every frame.
		m_tfRight.localPosition = m_vRight;
		
	}
	/// <summary>
	/// Offset of the skill shortcut row from the bottom bar's position.
	/// </summary>
	Vector3 m_text= new Vector3(-254.5f,160,5);
	
	//挂机按钮显示
	public void SetGuaJiBut(bool isShow)
	{
		// Unlike most setters here, this has no null check, so it needs InitValue to have found
		// the object.
		m_goGuaJi.SetActiveRecursively(isShow);
	}
	
	//chat信息框按钮显示
	public void SetHell(bool isShow)
	{
		if (m_goHell != null)
		{
			m_goHell.SetActiveRecursively( isShow );
		}
	}
		
	//设置竞技按钮
	public void SetJingJi(bool isShow, long guid = 0)
	{
		// The guid is kept only for Finish1; hiding with the default argument also clears it.
		m_GUID = guid;
		m_goJingJi.SetActiveRecursively(isShow);
	}
	
	public void AcceptSerChallenge()
	{
		// Confirmation popup for an incoming challenge; Finish1 is attached as the second button's
		// callback.
		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = GameUI.Get().GetDicText(34037);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
		deploy.m_Function2 = new Func2( Finish1 );
		Popbox2Manager.Get().Show( deploy, true );
	}
	
	private void Finish1(bool s)
    {
		// Sends the acceptance for the guid stored by the last SetJingJi; the popup's bool
		// argument is not read.
		SendAcceptChallengeMsg m = new SendAcceptChallengeMsg();
		m.m_type = 0;
		m.m_Guid = m_GUID;
		m.m_Res = 0;
		m.Send();
	}
	
	//临时接口，显示活动按钮
	public void SetActivityBtn(bool show)
	{
	}
	
	public void SetQianDao(bool IsShow)
	{
		if (m_goQiandao != null)
		{
			if (IsShow)
			{
				// A show request is honoured only while the first-recharge module is not needed,
				// because both share the same sub-module slot; otherwise the button is left as it
				// was.
				if(!ModuleCell.IsNeed((int)EM_MODULES.FIRSTRECHARGE))//显示为子模块首冲共用
				{
					m_goQiandao.SetActiveRecursively(true);
				}
			}
			else
			{
				m_goQiandao.SetActiveRecursively(false);
			}
		}
	}
	
	public void SetChongzhiSprite()
	{
	}
	
	public void SetBati(bool IsShow)
	{
		if (m_goBati != null)
		{
			m_goBati.SetActiveRecursively(IsShow);
		}
	}
	
	//定海神针
	public void CloseDingHaiShenZhenAnimation()
	{
		// As with the other Close…Animation methods, the child sprite is hidden by alpha and the
		// flag stops any repeat.
		if(!m_DingHaiShenZhenisClick)
		{
			m_goDingHaiShenZhen.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
			m_DingHaiShenZhenisClick = true;
		}
	}
	
	public void SetDingHaiShenZhenBut(bool IsShow)
	{
		if (m_goDingHaiShenZhen != null)
		{
			m_goDingHaiShenZhen.SetActiveRecursively(IsShow);
		}
	}
	
	//累计登陆
	public void CloseLeiJiDengLuAnimation()
	{
		if(!m_LeiJiDengLuClick)
		{
			m_goLeiJiDengLu.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
			m_LeiJiDengLuClick = true;
		}
	}
	
	public void SetLeiJiDengLuBut(bool IsShow)
	{
		if (m_goLeiJiDengLu != null)
		{
			m_goLeiJiDengLu.SetActiveRecursively(IsShow);
		}
	}
	
	//满满熙熙路
	public void CloseManManXiXingLuAnimation()
	{
		if(!m_ManManXiXingLuisClick)
		{
			m_goManManXiXingLu.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>().alpha = 0;
			m_ManManXiXingLuisClick = true;
		}
	}
	
	public void SetManManXiXingLuBut(bool IsShow)
	{
		if (m_goManManXiXingLu != null)
		{
			m_goManManXiXingLu.SetActiveRecursively(IsShow);
		}
	}
		
	//显示开放按钮
	private void InitModule()
	{
		//设置开启的模块
		m_ModuleList[(int)EM_MODULES.ROLE].m_iCondition = (int)MODULE_CONDITION.ROLE;
		// Only these six modules get an unlock condition here; OpenModuleBut matches against these
		// values.
		m_ModuleList[(int)EM_MODULES.BAG].m_iCondition = (int)MODULE_CONDITION.BAG;
		m_ModuleList[(int)EM_MODULES.TEAM].m_iCondition = (int)MODULE_CONDITION.TEAM;
		m_ModuleList[(int)EM_MODULES.SKILL].m_iCondition = (int)MODULE_CONDITION.SKILL;
		m_ModuleList[(int)EM_MODULES.XIULIANCHANG].m_iCondition = (int)MODULE_CONDITION.XIULIANCHANG;
		m_ModuleList[(int)EM_MODULES.SHOP].m_iCondition = (int)MODULE_CONDITION.SHOP;
		
		// Each cell checks its own open state and starts with no bubble or exclamation marker.
		foreach (ModuleCell cell in m_ModuleList.Values)
		{
			cell.CheckState();
			cell.BubbleClose();
			cell.TanHaoClose();
		}
		// The int keys are cast back to EM_MODULES in the foreach, so each cell learns which
		// module it stands for.
		foreach (EM_MODULES m in m_ModuleList.Keys)
		{
			m_ModuleList[(int)m].m_eModule = m;
		}
	}
	
	/// <summary>
	/// Runs the first-open step for every cell whose condition matches and that is not yet open;
	/// cells already open are skipped.
	/// </summary>
	public void OpenModuleBut(int condition)
	{
		foreach(ModuleCell cell in m_ModuleList.Values)
		{
			if(cell.m_iCondition == condition && !cell.m_bIsOpen)
			{
				cell.FirstOpen();
			}
		}
	}
	
	//功能开发指引
	public void FirstOpen(EM_MODULES mou)
	{
		// Queues the cell for the first-open guide; modules not in the list are ignored.
		if (m_ModuleList.ContainsKey((int)mou))
		{
			FirstOpenManager.Get().Add(m_ModuleList[(int)mou]);
		}
	}
	
	public void BubbleTitle(int type, string content)
	{
		// Unknown types are ignored here and in the two TanHao methods, so callers may pass any
		// int.
		if (m_ModuleList.ContainsKey(type))
		{
			m_ModuleList[type].BubbleStart(content);
		}
	}
	
	public void TanHaoActivityOpen(int type)
	{
		if (m_ModuleList.ContainsKey(type))
		{
			m_ModuleList[type].TanHaoOpen();
		}
	}
	
	public void TanHaoActivityClose(int type)
	{
		if (m_ModuleList.ContainsKey(type))
		{
			m_ModuleList[type].TanHaoClose();
		}
	}
	
	//等级模块开放
	public void OpenBut(bool IsFirst)
	{
		// Each threshold is a level read from globalconf; a null value converts to 0, which opens
		// that module at any level, while non-numeric text throws a FormatException.
		int jingjiNum = Convert.ToInt32(temp.GetIniData("openjingjilv","Value"));
		int banqiNum  = Convert.ToInt32(temp.GetIniData("openxianyulv","Value"));
		int wingNum = Convert.ToInt32(temp.GetIniData("OpenWing","Value"));
		int leijiloginNum = Convert.ToInt32(temp.GetIniData("denglujianglikaiqi","Value"));
		int lianxujiangliLogin = Convert.ToInt32(temp.GetIniData("westwalkopenlevel","Value"));
		int onlinerewardNum = Convert.ToInt32(temp.GetIniData("zaixianjianglikaiqi","Value"));
		//加入功能开放引导
		if(IsFirst)
		{
			// First-open mode only opens modules newly reaching their threshold and never closes
			// any, e.g. level 20 against a threshold of 15 opens the module once.
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= jingjiNum && !m_ModuleList[(int)EM_MODULES.OFFLINEARENA].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.OFFLINEARENA].FirstOpen();
			}
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= banqiNum && !m_ModuleList[(int)EM_MODULES.XIANYU].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.XIANYU].FirstOpen();
			}
			//翅膀功能开放
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= wingNum && !m_ModuleList[(int)EM_MODULES.WING].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.WING].FirstOpen();
			}
			//法宝功能开放
			if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_openFaBao == 1 && !m_ModuleList[(int)EM_MODULES.FABAO].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.FABAO].FirstOpen();
			}
			//累计登陆功能开放
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= leijiloginNum && !m_ModuleList[(int)EM_MODULES.LEIJILOGIN].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.LEIJILOGIN].FirstOpen();
			}
			//满满熙熙路登陆功能开放 
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= lianxujiangliLogin && !m_ModuleList[(int)EM_MODULES.CONTINUOUSLOGIN].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.CONTINUOUSLOGIN].FirstOpen();
			}
			//在线奖励功能开放 
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= onlinerewardNum && !m_ModuleList[(int)EM_MODULES.ONLINEREWARD].m_bIsOpen)
			{
				m_ModuleList[(int)EM_MODULES.ONLINEREWARD].FirstOpen();
			}
		}
		else
		{
			// Normal mode sets every gated module to Open or Close from the current level, so
			// dropping below a threshold closes it again.
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= jingjiNum)
			{
				m_ModuleList[(int)EM_MODULES.OFFLINEARENA].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.OFFLINEARENA].Close();
			}
			
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= banqiNum)
			{
				m_ModuleList[(int)EM_MODULES.XIANYU].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.XIANYU].Close();
			}
			
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= wingNum)
			{
				m_ModuleList[(int)EM_MODULES.WING].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.WING].Close();
			}
			
			// The FABAO module depends on a player-data flag equal to 1 instead of a level.
			if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_openFaBao == 1)
			{
				m_ModuleList[(int)EM_MODULES.FABAO].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.FABAO].Close();
			}
			
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= leijiloginNum)
			{
				m_ModuleList[(int)EM_MODULES.LEIJILOGIN].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.LEIJILOGIN].Close();
			}
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= lianxujiangliLogin)
			{
				m_ModuleList[(int)EM_MODULES.CONTINUOUSLOGIN].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.CONTINUOUSLOGIN].Close();
			}
			if (GameMain.m_sGameMain.m_Me.GetLevel() >= onlinerewardNum)
			{
				m_ModuleList[(int)EM_MODULES.ONLINEREWARD].Open();
			}
			else
			{
				m_ModuleList[(int)EM_MODULES.ONLINEREWARD].Close();
			}
		}
	}
	
	
	//刷新签到按钮
	public bool CheckDongTianBut ()
	{
		// Shows the sign-in button only when first recharge is not needed, the map is shared and a
		// sign-in or login reward is available; every other case hides it and returns false.
		if(!ModuleCell.IsNeed((int)EM_MODULES.FIRSTRECHARGE))
		{
			if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE )
			{
				// Continuous-login data may be null, so canSign is read only after the null check;
				// loginReward alone is enough.
				if ((GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData != null && GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign) || GameMain.m_sGameMain.m_Me.m_Data.loginReward)
				{
					SetQianDao(true);
					return true;
				}
			}
		}
		SetQianDao(false);
		return false;
	}
	
	public void SetKuaiSuWanCheng(bool isShow)
	{
		if (m_goKuaiSuWanCheng != null)
		{
			m_goKuaiSuWanCheng.SetActiveRecursively(isShow);
		}
	}
	
	private void KuaiSuWanCheng()
	{
		// Needs VIP level 1 or more; below that only a floating message is shown.
		if ( GameMain.m_sGameMain.m_Me.GetVipLv() >= 1 )
		{
			// Value gives the cost amount, and Description is used as the row key for looking up
			// the item's name in item_main.
			string str = temp.GetIniData("skipFbCost","Value");
			string itemStr = temp.GetIniData("skipFbCost","Description");
			
			Table Tab = TableManager.Get().GetTableFrom("item_main");
			string _name = Tab.GetIniData(itemStr,"name");
			
			Deploy deploy = new Deploy();
			deploy.m_bIsFoibidOtherOperate = true;
			//设置花费几个什么材料
			deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26027), _name, str);
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
			deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
			// Finish runs from the popup's second button and sends the request.
			deploy.m_Function2 = new Func2( Finish );
			Popbox2Manager.Get().Show( deploy, true );
		}
		else 
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(26028), 0);
		}
	}
	
	private void Finish(bool f)
	{
		// The outgoing message carries only an error field of 0; the bool from the popup is not
		// read.
		RecvKuaiSuWanChengMsg msg = new RecvKuaiSuWanChengMsg();
		msg.m_err = 0;
		msg.Send();
	}
	
	public void SetExitButtonPos(bool teamwork)
	{
	}
}
