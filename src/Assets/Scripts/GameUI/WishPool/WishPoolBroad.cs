/*
 * Runs the wish-pool incense screen and the partner reveal that follows a draw. Awake binds scene
 * labels and sprites into the WishPoolManager singleton and shows the pool. DealShangXiangEvent
 * checks the cost, sends the incense request and sets busy. After startPreAnimationSendMsg's
 * delay, begin queues one PartnerModel per entry in huoBanList. Update then ticks each model until
 * its fade ends, and once the list drains it hides the incense renderer and collider and resets
 * the manager's start time. The busy flag and eventType link the request to the later reveal, and
 * DealClose or hide clears busy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Games.GlobalDefine;
using Games.GlobeDefine;
using System.Collections;

public class WishPoolBroad : MonoBehaviour {

	/// <summary>
	/// Static, so the chosen pool type is shared by every instance and read by InitMainScene; only
	/// the advanced-pool case does any work.
	/// </summary>
	public static byte m_ShowType = 0;
	public GameObject m_PuSaPanel = null;
	private ObjSoldiers huoBanObj = null;
	public BoxCollider m_BoxHuoBan;
	private UILabel m_RemainGYXiangNum;
	private UILabel m_RemainRLXiangNum;

	//表示正在上香
	public bool busy = false;
	/// <summary>
	/// Filled before begin runs; each entry becomes one PartnerModel, and getTips reads it by
	/// index.
	/// </summary>
	public List<WishPartnerInfo> huoBanList = new List<WishPartnerInfo>();
	/// <summary>
	/// Models still animating. m_PartnerModeDel holds the ones that finished on the previous tick,
	/// because a list cannot be changed while a foreach walks it.
	/// </summary>
	private List<PartnerModel>  m_PartnerModelList = new List<PartnerModel>();
	private List<PartnerModel>  m_PartnerModeDel   = new List<PartnerModel>();
	/// <summary>
	/// Centre of the arc that getNextPosition lays multi-partner results on. rangeCenterAngel and
	/// rangeAngle set the first angle, and stepAngle spaces the slots.
	/// </summary>
	private Vector3 circlePosition = new Vector3((float)-18.95746,12.9585f,-12.58066f);
	private float radius = 4.0f;
	private float rangeAngle = 180;
	private float rangeCenterAngel = 45;
	private float stepAngle = 20.0f;
	/// <summary>
	/// Time each shown model stays opaque before it fades. DealShangXiangEvent sets it to 3.5 for
	/// ten draws and 0.5 for one.
	/// </summary>
	private float waittime = 1.0f;
	

	SendNM_QUE_WISH_PARTNER shangXingMsg = null;
	/// <summary>
	/// 标记处理事件0为关印1，如来10为10次关印 11为10次如来
	/// </summary>
	private int eventType;

	/// <summary>
	/// 开始处理走位逻辑
	/// </summary>
	private bool m_BeginProcess;

	private int m_HuoBanId;
	private int positionIndex = 0;

	
	void Awake() {
		InitObj();
		WishPoolManager.Get().m_WishPoolBroad = this;
		GameUI.Get().m_GameList.Add(WishPoolManager.Get());
		// Links the incense button to steps 6 and 8 of guide 16 and steps 2 and 4 of guide 17.
		NewComerGuideManager.Get().m_Dic[16].Add(6,transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
		NewComerGuideManager.Get().m_Dic[16].Add(8,transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
		NewComerGuideManager.Get().m_Dic[17].Add(2,transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
		NewComerGuideManager.Get().m_Dic[17].Add(4,transform.FindChild("PusaPanel/ShangXiangButton").gameObject);
		WishPoolManager.Get().Show(true);
	}
	/// <summary>
	/// Removal lags one frame. A model that reports isDone is queued here and removed at the start
	/// of the next Update.
	/// </summary>
	void updateList()
	{
		foreach (var model in m_PartnerModeDel) {
			m_PartnerModelList.Remove(model);
		}
		m_PartnerModeDel.Clear();
		foreach (var model in m_PartnerModelList) {
			model.Tick(waittime);
			if (model.isDone)
			{
				m_PartnerModeDel.Add(model);
			}
		}
		// m_BeginProcess stops this teardown from firing on an empty list before begin has queued
		// any models.
		if (m_BeginProcess&&m_PartnerModelList.Count == 0) {
			m_BoxHuoBan.gameObject.active = false;
			m_BoxHuoBan.enabled = false;
			m_BeginProcess = false;
			// The ones digit of eventType chooses which incense renderer to hide: 1 (Rulai) hides
			// rulaixiang and 0 (Guanyin) hides guanyinxiang.
			if (this.eventType%10==1) {
				hideRL();
			}
			else{
				if (this.eventType%10==0) {
					hideGY();
				}
			}
			// -1 marks that no reveal is running, clearing the time begin recorded.
			WishPoolManager.Get().m_beginTime = -1;
		}
	}

	/// <summary>
	/// Clears the pending-delete list before destroying the live models' objects, so the next
	/// Update finds nothing stale to remove.
	/// </summary>
	public void ClearModelData()
	{
		m_PartnerModeDel.Clear();
		foreach (var model in m_PartnerModelList) {
			model.DestoryHuoBanObj();
		}
		m_PartnerModelList.Clear();
	}


	void Update() {
		updateList();
	}

	void InitObj() {
		SetFont();
		m_RemainGYXiangNum = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel4").GetComponent<UILabel>();
		m_PuSaPanel.transform.FindChild("BgPanel/TipLabel1").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10663);
		m_PuSaPanel.transform.FindChild("BgPanel/TipLabel2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10664);
		m_PuSaPanel.transform.FindChild("BgPanel/TipLabel3").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10658);
		
		WishPoolManager.Get().m_RemainTimeLabel11 = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel11").GetComponent<UILabel>();
		WishPoolManager.Get().m_RemainTimeLabel22 = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel22").GetComponent<UILabel>();
		WishPoolManager.Get().m_RewardPartnerHead = m_PuSaPanel.transform.FindChild("AniPanel/headItem").GetComponent<BagItemBroad>();
		WishPoolManager.Get().m_RewardPartnerPinjieSprite = m_PuSaPanel.transform.FindChild("AniPanel/headItem/pinjie").GetComponent<UISprite>();
		WishPoolManager.Get().m_RewardPartnerPinjieSprite.atlas = GameUI.Get().m_HeadsAtlas;
		WishPoolManager.Get().m_WaterSprite = m_PuSaPanel.transform.FindChild("AniPanel/water/fg").GetComponent<UIFilledSprite>();
		WishPoolManager.Get().m_WaterFogSprite = m_PuSaPanel.transform.FindChild("AniPanel/water/fog").GetComponent<UIFilledSprite>();
		WishPoolManager.Get().m_CurLingQingLabel = m_PuSaPanel.transform.FindChild("BgPanel/TipLabel5").GetComponent<UILabel>();
		m_BoxHuoBan = transform.FindChild("BoxHuoBan").GetComponent<BoxCollider>();
		
		SetPublicAtlasAndColor(m_PuSaPanel);
	}

	void SetPublicAtlasAndColor(GameObject parent) {
		GameUI.Get().SetPublicBg(parent.transform.FindChild("BgPanel/PublicBgPanel"));
	}

	void SetFont() {
		// DontRequireReceiver lets children without SetLabel or SetLabelSize handlers ignore the
		// broadcast without raising an error.
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	public void InitMainScene()
	{

		// The collider object is activated but its collider stays disabled; DealShangXiangEvent
		// enables it when a request is sent.
		this.gameObject.active = true;
		m_BoxHuoBan.gameObject.active = true;
		m_BoxHuoBan.enabled =false;
		DestoryHuoBanObj();
		switch (m_ShowType) {
		case (byte)WISH_POOL_TYPE.WISH_POOL_SHOW_HUOBANPOOL://求缘
			break;
		case (byte)WISH_POOL_TYPE.WISH_POOL_SHOW_GLODWISHPOOL://关印
			break;
		case (byte)WISH_POOL_TYPE.WISH_POOL_SHOW_ADVWISHPOOL://如来
			int gynum = BagManager.Get().GetTypeItemCountInBag((int)WISH_HAND_ITEM_ID.WISH_HAND_ITEM_ID_GUANYIN);

			Item item  = Item.GetItem((int)WISH_HAND_ITEM_ID.WISH_HAND_ITEM_ID_GUANYIN, (int)ITEM.ITEM_QUALITY_2);

			// Counts above 10000 show as "9999+", a positive count shows the number, and zero or
			// less uses the empty-stock text 27018.
			if (gynum > 10000) {
				m_RemainGYXiangNum.text  = string.Format(GameUI.Get().GetDicText(27019),item.attribute_normal.name,"9999+");
			}else if(gynum > 0) {
				m_RemainGYXiangNum.text  = string.Format(GameUI.Get().GetDicText(27019),item.attribute_normal.name,gynum.ToString());
			}else{
				m_RemainGYXiangNum.text  = string.Format(GameUI.Get().GetDicText(27018),item.attribute_normal.name);
			}


			m_PuSaPanel.SetActiveRecursively(true);
			m_PuSaPanel.transform.FindChild("ShangXiangButton/Background").GetComponent<UISlicedSprite>().spriteName = "anniu1";
			WishPoolManager.Get().ResetLingQiValue();
			WishPoolManager.Get().SetPartner(WishPoolManager.Get().m_RewardPartnerId);
			break;
		}

	}

	/// <param name="type">
	/// 个位为类型（0 关印，1 如来），十位为次数，如 11 为如来十次，1 为如来一次.
	/// </param>
	private bool checkMoney(int type){
		bool yuanBaoenought = false;

		Table  itemTabel = TableManager.Get().GetTableFrom("globalconf");
		int    playerYuanBao      = GameMain.m_sGameMain.m_Me.GetYuanBao();
		// Starts at Int32.MaxValue, so types 1 and 11 keep that cost before the incense deduction.
		int    playerCostYuanBao  = Int32.MaxValue;

		switch(type){
		case 0:
			// A remaining time of zero or less means the free draw is ready, so the base cost is
			// 0.
			if (WishPoolManager.Get().m_SingleRemainTime<=0) {
				playerCostYuanBao = 0;
			}else{
				playerCostYuanBao =Int32.Parse(itemTabel.GetIniData("guanYinPrice", "Value"));
			}
			break ;
		case 1:
			break ;
		case 10:
			if (WishPoolManager.Get().m_TenRemainTime<=0) {
				playerCostYuanBao = 0;
			}else{
				playerCostYuanBao =Int32.Parse(itemTabel.GetIniData("guanYinDaDianPrice", "Value"));
			}
			break ;
		case 11:
			break ;
		}
		// Each Guanyin incense in the bag is worth guanYinXiangPrice. For example, a price of 200
		// with one incense worth 150 leaves a cost of 50, so a player holding 50 yuanbao passes.
		playerCostYuanBao -= BagManager.Get().GetTypeItemCountInBag((int)WISH_HAND_ITEM_ID.WISH_HAND_ITEM_ID_GUANYIN) * int.Parse(itemTabel.GetIniData("guanYinXiangPrice", "Value"));

		yuanBaoenought = (playerYuanBao - playerCostYuanBao)>=0;

		return yuanBaoenought;
	}

	/// <param name="type">
	/// 个位为类型（0 关印，1 如来），十位为次数，如 11 为如来十次，1 为如来一次.
	/// </param>
	void DealShangXiangEvent(int type)
	{
		// A non-empty progress list means an earlier result is still playing, so the click is
		// ignored.
		if (WishPoolManager.Get().m_ProgressValueList!=null
		    &&WishPoolManager.Get().m_ProgressValueList.Count!=0) 
		{
			return;
		}
		if (!checkMoney(type)) {
			WishPoolManager.Get().Show(false);
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
			return;
		}
		WishPoolManager.Get().FlyPartnerHead(WishPoolManager.Get().m_CurProgressValue,true);
		// The busy check comes after FlyPartnerHead, so a repeat click still replays the head
		// flight but sends no second request.
		if (busy) {
		
			return;
		}		
		WishPoolManager.Get().canbegin = false;
		eventType = type;
		shangXingMsg = new SendNM_QUE_WISH_PARTNER();
		if (type == (int)GLOD_WISH_TYPE.DADIAN_RULAI||type == (int)GLOD_WISH_TYPE.SINGLE_RULAI) {
			shangXingMsg.m_ShangXiangType = GAME_SIG.GAME_ADV_WISH;
		}else if(type == (int)GLOD_WISH_TYPE.DADIAN_GUANYIN||type == (int)GLOD_WISH_TYPE.SINGLE_GUANYIN){
			shangXingMsg.m_ShangXiangType = GAME_SIG.GAME_WISH;
		}

		// Any type at or above DADIAN_GUANYIN is sent as ten draws with the longer 3.5 s hold;
		// anything lower is one draw held 0.5 s.
		if(type>=(int)GLOD_WISH_TYPE.DADIAN_GUANYIN){
			shangXingMsg.m_ShangXiangCount = (byte)10;
			WishPoolManager.Get().curType = 10;
			this.waittime = 3.5f;
		}else{
			shangXingMsg.m_ShangXiangCount = (byte)1;
			WishPoolManager.Get().curType = 1;
			this.waittime = 0.5f;
		}
		shangXingMsg.Send();
		m_BoxHuoBan.gameObject.active = true;
		m_BoxHuoBan.enabled = true;
		// busy stays set until DealClose or hide resets it.
		busy = true;
	}
	void startPreAnimation()
	{
		if (this.eventType%10==1) {
			ObjActionCommand_GuiBai objGuiBai = new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
			// The ones digit picks the statue NPC by ID (29001014 for Rulai, 29001013 for Guanyin)
			// and the incense renderer to reveal. updateList hides the same renderer afterwards.
			MyObj obj = ObjManager.Get().GetNpcByNpcID(29001014);
			obj.ClearAction();
			new ObjActionCommond_XiuXian(obj);
			new ObjEffect_FoGuang(obj).start(true);

			Renderer r = GameObject.Find("rulaixiang").GetComponent<Renderer> ();
			r.enabled = true;
		}else if(this.eventType%10==0){
			ObjActionCommand_GuiBai objGuiBai = new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
			MyObj obj = ObjManager.Get().GetNpcByNpcID(29001013);
			obj.ClearAction();
			new ObjActionCommond_XiuXian(obj);
			
			Renderer r = GameObject.Find("guanyinxiang").GetComponent<Renderer> ();
			r.enabled = true;
		}
	}
	/// <summary>
	/// Gives the bow and statue effect 3 seconds before begin spawns the partners.
	/// </summary>
	public IEnumerator startPreAnimationSendMsg()
	{
		startPreAnimation();
		yield return new WaitForSeconds(3f);
		begin ();
	}
	/// <summary>
	/// Queues the player's bow at 0, 5 and 10 seconds by building a new GuiBai command each time;
	/// it never calls begin.
	/// </summary>
	IEnumerator startPreAnimationMuti() {
		startPreAnimation();
		yield return new WaitForSeconds(5f);
		ObjActionCommand_GuiBai objGuiBai0 = new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
		yield return new WaitForSeconds(5f);
		ObjActionCommand_GuiBai objGuiBai1 = new ObjActionCommand_GuiBai(GameMain.m_sGameMain.m_Me);
	}
	public void begin()
	{
		WishPoolManager.Get ().m_beginTime = Time.realtimeSinceStartup;//记录动作释放的时间
		if(huoBanList.Count ==1){
			// A single result goes at a fixed spot with a 0.1 s delay and does not use the arc.
			m_PartnerModelList.Add(new PartnerModel(0.1f,huoBanList[0].id,getTips(huoBanList[0].type,0),new Vector3(-16.0313f,12.9585f,-9.808511f)));
			GeneralIconBoardManager.Get ().doWork(huoBanList);
		}else{
			for (int i =0;i < huoBanList.Count;i++) {
				// Delays are staggered by 0.2 s, so partner 3 appears after 0.1 + 0.6 = 0.7 s, and
				// each takes the next arc slot.
				m_PartnerModelList.Add(new PartnerModel(0.1f+0.2f*i,huoBanList[i].id,getTips(huoBanList[i].type,i),getNextPosition()));
			}
			GeneralIconBoardManager.Get ().doWork(huoBanList);
		}
		m_BeginProcess = true;
	}
	private string getTips(int type,int index){
		// A whole partner drop gets text 27020; any other drop type gets text 27021 followed by
		// that entry's count.
		if (type==(int)GENERAL_DROP_TYPE.GENERAL_DROP) {
			return GameUI.Get().GetDicText(27020);
		}else{
			return GameUI.Get().GetDicText(27021)+huoBanList[index].count;
		}
	}
	private void hideRL()
	{
		GameObject tempGo = GameObject.Find("rulaixiang");
		if(tempGo != null)
		{
			tempGo.GetComponent<Renderer> ().enabled = false;
		}
	}
	private void hideGY()
	{
		GameObject tempGo = GameObject.Find("guanyinxiang");
		if(tempGo != null)
		{
			tempGo.GetComponent<Renderer> ().enabled = false;
		}
	}



	/// <summary>
	/// Starts the head flight as a coroutine so the wait inside FlyToScreenCenter does not block
	/// the caller.
	/// </summary>
	void DealPartnerHeadEvent(GameObject headobj)
	{
		StartCoroutine (FlyToScreenCenter (headobj));
	}

	IEnumerator FlyToScreenCenter(GameObject headobj)
	{
		// Acts only when progress has reached WISHPOOL_VALUE_MAX; otherwise the coroutine ends at
		// once.
		if (WishPoolManager.Get().m_CurProgressValue==WishPoolManager.WISHPOOL_VALUE_MAX) {
			float flyduring = 0.5f;
			Item  tempItem = Item.GetItem(WishPoolManager.Get().m_RewardPartnerId);
			// Subtracts the local positions of the three ancestors to cancel their offsets, giving
			// a target at the origin of the great-grandparent's space. z is then forced to -15 to
			// match the start point.
			Vector3 targetV3 = -headobj.transform.parent.localPosition
								-headobj.transform.parent.parent.localPosition
								-headobj.transform.parent.parent.parent.localPosition;
			targetV3.z = -15;
			if (tempItem!=null) {
				ItemFlyIntoBagManager.m_sItemFly.Fly(tempItem,headobj.transform.parent,new Vector3(0,0,-15),targetV3,flyduring);
			}
			// Waits for the 0.5 s flight before refreshing the head, so the refresh does not cut
			// the flight short.
			yield return new WaitForSeconds(flyduring);
			WishPoolManager.Get().FlyPartnerHead(WishPoolManager.Get().m_CurProgressValue, true);
		}
	}

	void DealClose()
	{
		if (WishPoolManager.Get().m_ProgressValueList!=null
		    &&WishPoolManager.Get().m_ProgressValueList.Count!=0) 
		{
			return;
		}
		WishPoolManager.Get().Show(false);
		DestoryHuoBanObj();
		busy = false;
	}
	
	private Vector3 getNextPosition()
	{
		// Wraps the slot index into 0–9, so the eleventh partner reuses the first slot.
		positionIndex = positionIndex%10;
		// The angle is 45 − 90 + index × 20, running from −45° to 135°. Index 2 gives −5°, which
		// puts the model about (3.98, 0, −0.35) from circlePosition at radius 4.
		var angel = rangeCenterAngel - rangeAngle/2 + (positionIndex) * stepAngle;
		positionIndex ++;
		var v = new Vector3(Mathf.Cos(angel*Mathf.Deg2Rad), 0 ,Mathf.Sin(angel*Mathf.Deg2Rad));
		return circlePosition + v * radius;
	}

	public void hide()
	{
		m_PuSaPanel.SetActiveRecursively(false);
		busy = false;
	}

	public void DestoryHuoBanObj(){
		if(huoBanObj!=null){
			huoBanObj.Destroy();
			huoBanObj=null;
		}
	}
}

/// <summary>
/// 每次动画展示
/// </summary>
public class PartnerModel {
	private string m_HuoBanTipString;
	private ObjSoldiers huoBanObj = null;
	private ObjEffect_ZhaoHuoBan m_Effect;
	private ETimer m_EffectTime;
	private bool m_isPlayHuoBanAni = false;//动画
	private bool m_IsInitHuoBanShader;//用来标示转换
	private bool m_ChangeHuoBanColorA;
	private int m_HuoBanId;

	private float  m_ChangeHuoBanColorTimeDuring;
	private Color m_huoBanobjColor;


	/// <summary>
	/// Each model switches to the opaque texture shader on its first drawn tick. When the fade
	/// starts it switches to the transparent shader so the alpha changes show.
	/// </summary>
	Shader m_TransparentShader = Shader.Find("Unlit/Transparent Color");
	Shader m_TextureShader = Shader.Find("Unlit/Texture");

	Table m_GeneralTable = TableManager.Get().GetTableFrom("general_main");

	private ETimer  delayTimer = new ETimer();
	private float delay;
	private string tip;
	private Vector3 pos;
	public bool isDone = false;

	
	/// <summary>
	/// 延时展示
	/// </summary>
	/// <param name="tip"></param>
	/// <param name="pos"></param>
	public PartnerModel(float delay,int id,string tip,Vector3 pos){
		this.delay = delay;
		this.m_HuoBanId = id;
		this.tip = tip;
		this.pos = pos;
		this.delayTimer.Start();
	}

	public void ShowHuoBanModel(int id,string tip,Vector3 pos) {
		this.m_HuoBanId = id;
		string name               = m_GeneralTable.GetIniData(m_HuoBanId.ToString(), "name");
		m_HuoBanTipString         = string.Format(tip, name);
		string appearance         = m_GeneralTable.GetIniData(m_HuoBanId.ToString(),"appearance");
		float modelSize           = (float)Convert.ToDouble(m_GeneralTable.GetIniData(m_HuoBanId.ToString(),"modelSize"));
		huoBanObj                 = new ObjSoldiers();
		huoBanObj.SetBorn(pos);
		huoBanObj.SetDirection(new Vector3(0, 18f, 0));
		huoBanObj.CreateDraw(appearance, modelSize);
		huoBanObj.m_DrawObj.m_Obj.name = name;
		// The effect is made only while m_Effect is null, using the partner's rank from
		// general_main; it is cleared again when the fade ends.
		if(m_Effect == null) {
			m_Effect = new ObjEffect_ZhaoHuoBan(huoBanObj);
			m_Effect.start(true,Convert.ToInt32(m_GeneralTable.GetIniData(this.m_HuoBanId.ToString(),"rank")));
			m_ChangeHuoBanColorA = false;
		}
		m_EffectTime = new ETimer();
		m_EffectTime.Start();
		m_isPlayHuoBanAni = true;
		m_IsInitHuoBanShader = false;
	}
	
	private void PlayHuoBanAnim(float waittime) {
		// When the delay has passed, the model is spawned and the delay timer is stopped and
		// destroyed.
		if (this.delayTimer.TimePass(delay)) {
			ShowHuoBanModel(m_HuoBanId,tip,pos);
			this.delayTimer.Stop();
			this.delayTimer.Destroy();
		}
		if (m_isPlayHuoBanAni) {
			// Once waittime has passed since the spawn, the fade flag is set and the effect timer
			// stops.
			if(m_EffectTime != null && m_EffectTime.TimePass(waittime)) {
				m_EffectTime.Stop();
				m_ChangeHuoBanColorA = true;
			}
			// Waits until the model and its mesh object have loaded before touching materials.
			if(huoBanObj != null && huoBanObj.m_DrawObj != null && huoBanObj.m_DrawObj.m_Obj != null && huoBanObj.m_DrawObj.m_Model.m_Obj!=null) {
				if(!m_IsInitHuoBanShader) {
					m_IsInitHuoBanShader = true;
					huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.shader = m_TextureShader;
					m_ChangeHuoBanColorTimeDuring = -1;
					if( huoBanObj.m_BillBorad != null ){
						huoBanObj.m_BillBorad.active = false;
					}				
				}
				if (m_ChangeHuoBanColorA) {
					huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.shader = m_TransparentShader;
					// The colour is read back from the material each tick, so the alpha keeps
					// dropping from its last value.
					m_huoBanobjColor = huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.color;
					if(m_ChangeHuoBanColorTimeDuring == -1) {
						m_ChangeHuoBanColorTimeDuring = Time.realtimeSinceStartup;
					}
					// Lowers alpha by 0.1 once more than 0.1 s has passed. From 1.0 it takes about
					// eight steps, just under a second, to reach 0.2.
					if(Time.realtimeSinceStartup - m_ChangeHuoBanColorTimeDuring > 0.1f) {
						m_huoBanobjColor.a -= 0.1f;
						m_ChangeHuoBanColorTimeDuring = Time.realtimeSinceStartup;
					}
					huoBanObj.m_DrawObj.m_Obj.GetComponentInChildren<SkinnedMeshRenderer>().material.color = m_huoBanobjColor;
					// At 0.2 or less the model is destroyed, the partner item flies into the bag
					// and isDone is set, so updateList drops the model on its next tick.
					if(m_huoBanobjColor.a <= 0.2f) {
						m_huoBanobjColor.a = 0.0f;
						m_isPlayHuoBanAni = false;
						DestoryHuoBanObj();
						ItemFlyIntoBagManager.m_sItemFly.Fly(Item.GetItem(m_HuoBanId,(int)ITEM.ITEM_QUALITY_2));
						m_EffectTime=null;
						m_Effect=null;
						m_ChangeHuoBanColorA = false;
						isDone = true;
					}
				}
			}
		}
	}
	public void DestoryHuoBanObj(){
		if (huoBanObj!=null) {
			huoBanObj.Destroy();
			huoBanObj = null;
		}
	}
	/// <summary>
	/// Called once per frame by the board's updateList, which passes its current waittime.
	/// </summary>
	public void Tick(float waittime)
	{
		PlayHuoBanAnim(waittime);
	}

}
