/*
 * Drives the signup board for the hell event: Awake finds the child widgets, and Start registers
 * the board with HellHuoDongManager, styles it, loads the "globalconf" and "difucost" tables and
 * asks the manager to show it. SetTime is the entry point for a new state. It calls Reset to
 * rebuild the two mode labels from the manager's m_Cnt, then stores a seconds count that Update
 * lowers once per timer tick until it reaches zero. Join checks the player's level, then requests
 * the helper list. The join message goes out in the SendJoinHellMsg callback with the mode picked
 * through OnActive1/OnActive2.
 */
using UnityEngine;

public class HellHuoDongBoard : MonoBehaviour 
{
	//地府封魔
	private UILabel m_lblDes1;
	private UILabel m_lblDes2;
	
	private UILabel m_lblDaoJiShi;
	private UILabel m_lblStartTime;
	private UISprite m_sprDaoJiShi;
	
	private UILabel m_lbl_Mode_1;
	private UILabel m_lbl_Mode_2;
	private UICheckbox m_Check1;
	
	/// <summary>
	/// Mode sent with the join message: Reset and OnActive1 set 0, OnActive2 sets 1.
	/// </summary>
	private byte m_type;

	private Table m_GlobalTable;
	//剩余时间
	private int m_iTimeSpan;

	private GameObject m_goJoin;
	
	/// <summary>
	/// Stopped and restarted by ShowDaoJiShi; Update only counts down when its TimePass(1.0f)
	/// reports a tick.
	/// </summary>
	private ETimer m_Time = new ETimer();
	private Table m_TableHell;

	GameObject m_goLookRanking;				//查看排行按钮

	public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();

	void Awake () 
	{
		InitValue (); 
	}

	// Use this for initialization
	void Start () 
	{
		HellHuoDongManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(HellHuoDongManager.Get());
		
		// DontRequireReceiver lets children without SetLabel/SetLabelSize ignore the broadcast
		// instead of raising an error.
		gameObject.BroadcastMessage ("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage ("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

		foreach(UISprite sprite in m_PubList)
		{
			sprite.atlas = GameUI.Get ().m_PubBGAtlas;
		}
		
		m_GlobalTable = TableManager.Get ().GetTableFrom ("globalconf");
		m_TableHell = TableManager.Get ().GetTableFrom ("difucost");
		m_lblDes1.text = GameUI.Get().GetDicText(12511);
		m_lblDes2.text = GameUI.Get().GetDicText(12512);
		// Start writes into labels found by InitValue, so Awake must have run first, which Unity
		// guarantees.
		m_lblStartTime.text = m_GlobalTable.GetIniData ("DiFuTime", "Value");
		
		HellHuoDongManager.Get().Show(true);
		
		GodRegionManager.Get().SetParent(transform, default(Vector3), HellHuoDongManager.Get());
	}
	
	//初始化
	void InitValue () 
	{
		m_lblDes1 = transform.FindChild("Label(des1)").GetComponent<UILabel>();
		m_lblDes2 = transform.FindChild("Label(des2)").GetComponent<UILabel>();

		m_lblDaoJiShi = transform.FindChild("Label(daojishi)").GetComponent<UILabel>();
		m_lblStartTime = transform.FindChild("Label(kaiqishijian)").GetComponent<UILabel>();
		m_sprDaoJiShi = transform.FindChild("Sprite (daojishi)").GetComponent<UISprite>();
		m_goJoin = transform.FindChild("Button(baoming)").gameObject;

		m_lbl_Mode_1 = transform.FindChild ("Mode/Label1").GetComponent<UILabel>();
		m_lbl_Mode_2 = transform.FindChild ("Mode/Label2").GetComponent<UILabel>();
		m_Check1 = transform.FindChild ("Mode/Checkbox1").GetComponent<UICheckbox>();
		m_goLookRanking = transform.FindChild ("Button(PaiMing)").gameObject;
	}

	void Update()
	{
		// Seconds are passed to TimeFormat as milliseconds; e.g. SetTime(0, 3) shows 3000 ms, and
		// after three ticks the span is 0, so the label and join button are hidden and counting
		// stops.
		if (m_iTimeSpan > 0 && m_Time.TimePass(1.0f))
		{
			m_iTimeSpan --;
			m_lblDaoJiShi.text = BufferBroad.Get().TimeFormat(m_iTimeSpan * 1000);
			if (m_iTimeSpan <= 0)
			{
				ShowDaoJiShi(false);
			}
		}
	}
	
	public void Reset()
	{
		ShowDaoJiShi(false);
		m_Check1.isChecked = true;
		m_type = 0;
		// nextGuan is one past the manager's count: m_Cnt 0 gives the fixed texts without a cost,
		// while m_Cnt 2 reads row "3" of difucost for both mode costs.
		int nextGuan = HellHuoDongManager.Get().m_Cnt + 1;
		if(nextGuan == 1)
		{
			m_lbl_Mode_1.text = GameUI.Get().GetDicText(10073);
			m_lbl_Mode_2.text = GameUI.Get().GetDicText(10074);
		}
		else
		{
			string mode1Cost = m_TableHell.GetIniData(nextGuan.ToString(), "mode1Cost");
			string mode2Cost = m_TableHell.GetIniData(nextGuan.ToString(), "mode2Cost");
			m_lbl_Mode_1.text = string.Format(GameUI.Get ().GetDicText(10075), nextGuan, mode1Cost);
			m_lbl_Mode_2.text = string.Format(GameUI.Get ().GetDicText(10076), nextGuan, mode2Cost);
		}
	}
	
	//设置时间
	public void SetTime(byte type, int timeSpan)
	{
		// Reset runs first, so the countdown is hidden and the timer stopped before the type
		// decides what to show.
		Reset();
		m_iTimeSpan = timeSpan;

		// Type 2 keeps the countdown and join button hidden, 0 shows them with "start", 1 with
		// "over"; any other type leaves them hidden with the previous sprite.
		if (type == 2)
		{
			ShowDaoJiShi(false);
			m_sprDaoJiShi.spriteName = "start";
		}
		else if (type == 0)
		{
			m_sprDaoJiShi.spriteName = "start";
			ShowDaoJiShi(true);
		}
		else if (type == 1)
		{
			m_sprDaoJiShi.spriteName = "over";
			ShowDaoJiShi(true);
		}

		m_lblDaoJiShi.text = BufferBroad.Get().TimeFormat(m_iTimeSpan * 1000);
	}
	
	void ShowDaoJiShi(bool iShow)
	{
		if (iShow)
		{
			// Stop before Start makes the one-second tick count from now rather than from an
			// earlier start.
			m_Time.Stop();
			m_Time.Start();
			m_lblDaoJiShi.alpha = 1.0f;
			m_goJoin.SetActiveRecursively(true);
		}
		else
		{
			m_Time.Stop();
			m_lblDaoJiShi.alpha = 0.0f;
			// Hiding the countdown also hides the join button, so joining is only possible while a
			// countdown is shown.
			m_goJoin.SetActiveRecursively(false);
		}
	}
	
	void Close()
	{
		HellHuoDongManager.Get().Show(false);
	}
	void Join()
	{
		// The parameterless form passes false, which ends up in the manager's m_isNotSee.
		Join(false);
	}
	
	void OnActive1(bool isSelect)
	{
		if(isSelect)
		{
			m_type = 0;
		}
	}
	void OnActive2(bool isSelect)
	{
		if(isSelect)
		{
			m_type = 1;
		}
	}

	void Join(bool s)
	{	
		//控制地府开启
		int minLevel =System.Convert.ToInt32(m_GlobalTable.GetIniData("DiFuLv", "Value"));
		if(GameMain.m_sGameMain.m_Me.GetLevel() < minLevel)
		{
			// Below the "DiFuLv" level only a floating message appears and nothing is sent.
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get ().GetDicText(12536), minLevel), 0);
			return;
		}
		HellHuoDongManager.Get().m_isNotSee = s;
		// The join message is not sent here but in the SendJoinHellMsg callback, so m_type is read
		// when that callback runs.
		HelpfulPartnerManager.Get().SendApplyHelpfulList(SendJoinHellMsg,BP_MAP_TYPE.MAP_TYPE_HELL);
	}

	private void SendJoinHellMsg()
	{
		SendHellJoinHuoDongMsg msg = new SendHellJoinHuoDongMsg();
		msg.type = m_type;
		msg.Send();
	}

	private void LookRanking()
	{
		// The scene type is set before Show so the ranking opens on the first layer.
		HellHonourManager.Get().m_CurSceneType = HellHonourSceneType.HellOneLayer;
		HellHonourManager.Get().Show (true);

		//任何时候打开排行都能获取到地狱第二层通关情况
		if(HellHonourManager.Get().m_IsUpdateOneLayerData || HellHonourManager.Get().m_IsUpdateSecondLayerData)
		{
			SeRecvNM_HELL_TIME_INFOMsg msg = new SeRecvNM_HELL_TIME_INFOMsg ();
			msg.Send ();
		}
	}
}
