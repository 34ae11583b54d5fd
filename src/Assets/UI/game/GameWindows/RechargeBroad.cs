/*
 * Runs the recharge window. Start registers it with RechargeManager, loads the vip table, builds
 * one clickable cell per row of the pay table chosen by login type, picks the tip text and shows
 * the window. ShowScene refreshes the VIP hint and clears the input. A tap on a fixed cell goes
 * through DealRechargeButtonEvent, which logs the attempt and then sends a purchase message or
 * hands off to that login type's SDK; a typed amount goes through DealRechargeButton. Update lifts
 * the window while the input field has focus.
 */
using System;
using UnityEngine;

public class  RechargeBroad : MonoBehaviour
{	
	public UILabel m_InputLabel;
	public UIInput m_Input;
	public UILabel m_TipLabel;
	public UILabel m_VipTipLabel;
	public GameObject m_RechargeCellObjPrefab;
	
	public RechargeCellData[] m_RechargeCellDatas;
	
	private Table m_RechargeInfo;
	private Table vipTable;
	
	private string m_TipLabelStr;
	private int m_AfterVip;
	
	/// <summary>
	/// Holds the last window position; Update reuses its x and z when moving the window between y 0
	/// and y 240.
	/// </summary>
	private Vector3 m_Postion = Vector3.one;

	/// <summary>
	/// Obj 初始化 仅调用一次
	/// </summary>
	private void Start () 
	{
		RechargeManager.Get().m_RechargeBroad = this;
		
		GameUI.Get().SetPublicBg(this.transform.FindChild("BgPanel/PublicBgPanel"));
		
		vipTable = TableManager.Get().GetTableFrom("vip");
		
		SetFont();
		
		InitPanel();
		transform.FindChild("VipButton/label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10329);
		// Both the VIP hint and the VIP button label get a 26 by 26 scale, which sets their text
		// size in NGUI.
		Vector3 scaleFont = new Vector3(26, 26, 1);
		(m_VipTipLabel as UILabel).transform.localScale = scaleFont;
		transform.FindChild("VipButton/label").localScale = scaleFont;
		RechargeManager.Get().Show(true);
		// Captured at the end of Start; Update copies x and z from it when it moves the window.
		m_Postion = transform.localPosition;
	}
	
	/// <summary>
	/// 根据不同平台读取不同的充值信息
	/// </summary>
	private void InitPanel()
	{	
		
		InitRechargeScrollPanel();	
		
		InitTipLabel();
	}
	
	private void InitRechargeScrollPanel()
	{
		// Login types not listed here leave m_RechargeInfo null, and the method then returns
		// without building any cells.
		switch (LoginData.m_LoginType)
		{
			case Login_Type.IOS__PP:
				m_RechargeInfo = TableManager.Get().GetTableFrom("pay_pp");
				break;
			case Login_Type.PC___BP:
				m_RechargeInfo = TableManager.Get().GetTableFrom("pay_app");
				break;
			case Login_Type.IOS__91:
				m_RechargeInfo = TableManager.Get().GetTableFrom("pay_91");
				break;
			case Login_Type.a_s__xm:
			case Login_Type.a_sbdzf:
			case Login_Type.ios__dj:
			case Login_Type.a_s__dj:
			case Login_Type.IOS__QY:
			case Login_Type.ias__qy:
			case Login_Type.IOS__Q9:
			case Login_Type.a_s__uc:
            case Login_Type.a_s__qy:
            case Login_Type.a_s360_:
            case Login_Type.a_sbdyx:
            case Login_Type.a_sdown:
				m_RechargeInfo = TableManager.Get().GetTableFrom("pay_quyou");
				break;
		}
		
		if(m_RechargeInfo == null)
			return;
		int recharegCount = m_RechargeInfo.GetIniCount();
		m_RechargeCellDatas = new RechargeCellData[recharegCount];
		// Rows are keyed by their index as a string, "0" to count minus 1. The price is read into
		// both MoneyNum and OriginalMoneyNum, and a Des of "0" means no sale text. Only IOS__91
		// takes its item id from the table; every other type uses the row index.
		for(int i = 0; i < recharegCount; ++i)
		{
			m_RechargeCellDatas[i] = new RechargeCellData();
			m_RechargeCellDatas[i].m_MoneyNum = System.Convert.ToDouble(m_RechargeInfo.GetIniData(i.ToString(), "moneyNum"));
			m_RechargeCellDatas[i].m_OriginalMoneyNum = System.Convert.ToDouble(m_RechargeInfo.GetIniData(i.ToString(), "moneyNum"));
			m_RechargeCellDatas[i].m_MoneyInfo = m_RechargeInfo.GetIniData(i.ToString(), "moneyDes");
			m_RechargeCellDatas[i].m_SellInfo = m_RechargeInfo.GetIniData(i.ToString(), "Des") != "0" ? m_RechargeInfo.GetIniData(i.ToString(), "Des") : string.Empty;
			if(LoginData.m_LoginType == Login_Type.IOS__91)
				m_RechargeCellDatas[i].m_ItemID = m_RechargeInfo.GetIniData(i.ToString(), "itemId");
			else
				m_RechargeCellDatas[i].m_ItemID = i.ToString();
		}
		
		GameObject cellChild;
		int index=0;
		foreach(RechargeCellData data in m_RechargeCellDatas)
		{
			cellChild = (GameObject)Instantiate(m_RechargeCellObjPrefab);
			cellChild.name = "cell_" + index;
			cellChild.transform.parent = m_RechargeCellObjPrefab.transform.parent;
			// Clones sit under the prefab's parent, each 55 units below the previous one; cell 3
			// lands at the prefab's position minus 165 on y.
			cellChild.transform.localPosition = m_RechargeCellObjPrefab.transform.localPosition + new Vector3(0, -index*55, 0);
			cellChild.transform.localScale = Vector3.one;
	
			this.GetChildComponent<UILabel>("moneyInfo", cellChild.transform).text = m_RechargeCellDatas[index].m_MoneyInfo;
			this.GetChildComponent<UILabel>("sellInfo", cellChild.transform).text = m_RechargeCellDatas[index].m_SellInfo;
			
			// iPara carries the row index, which is the index DealRechargeButtonEvent uses as
			// param into m_RechargeCellDatas.
			this.GetChildComponent<UIMyButtonMessage>("RechargeButton", cellChild.transform).iPara = index;
			RechargeManager.Get().AddRechargeAniObj(cellChild.transform.FindChild("RechargeButton") , true);
			index++;
			// A UIPanel copied from the prefab is removed, so the clone keeps no panel of its own.
			if(cellChild.GetComponent<UIPanel>() != null)
				Destroy(cellChild.GetComponent<UIPanel>());
		}
		
	}	
	
	private void InitTipLabel()
	{
		switch (LoginData.m_LoginType)
		{
			case Login_Type.IOS__PP:
				m_TipLabelStr = GameUI.Get().GetDicText(10038);
				break;
			case Login_Type.IOS__91:
			case Login_Type.IOS__Q9:
				m_TipLabelStr = GameUI.Get().GetDicText(10041);
				break;
			default:
				m_TipLabelStr = GameUI.Get().GetDicText(10040);
				break;
		}
	}
	
	public void ShowScene()
	{
		
		// maxVipLabel is the vip table's row count minus one, and m_AfterVip is the next level
		// clamped into 1..maxVipLabel. With 11 rows, level 4 gives 5 and level 10 stays at 10. It
		// must be set before getNeededChargeString, which reads it.
		int maxVipLabel = vipTable.GetIniCount() - 1;
		m_AfterVip = Mathf.Clamp(GameMain.m_sGameMain.m_Me.GetVipLv() + 1, 1, maxVipLabel);
		m_VipTipLabel.text = string.Format(GameUI.Get().GetDicText(10324), GameMain.m_sGameMain.m_Me.GetVipLv(), getNeededChargeString(), m_AfterVip);
		m_Input.text = string.Empty;
		m_InputLabel.text = string.Empty;
		m_TipLabel.text = m_TipLabelStr;
	}
	
	void OnDisable()
	{
		// Moves the drag target back to zero and removes its SpringPosition at once, so the list
		// is back at its start when the window is next enabled.
		if(m_RechargeCellObjPrefab != null)
		{
			UIDragObject dragObj = m_RechargeCellObjPrefab.GetComponent<UIDragObject>() as UIDragObject;
			if(dragObj != null)
			{
				dragObj.target.localPosition = Vector3.zero;
				SpringPosition effectScroll = dragObj.target.GetComponent<SpringPosition>();
				if(effectScroll != null)
				{
					DestroyImmediate(effectScroll);
				}
			}
		}
	}

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

	
	void DealShowVipPanel()
	{
		VipAndLeiChongBoardManager.Get().Show(true);
		DealCloseButton();
	}
	
	void DealRechargeButton()
	{
		if(CheckInputSuc())
		{
			// The amount is parsed only after CheckInputSuc passes, with the same trailing '|'
			// removed. The input is then cleared before the purchase message is sent.
			RechargeManager.Get().m_BuyPrice = System.Convert.ToInt32(m_Input.text.TrimEnd("|"[0]));
			//清空原先的数据
			m_Input.text = string.Empty;
			m_InputLabel.text = string.Empty;
			NM_SPC_PURCHASEMsg rechargeMsg = new NM_SPC_PURCHASEMsg();
			rechargeMsg.Send();
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(10042);
		}
	}

    void DealRechargeButtonEvent(int param)
    {
        // The price comes from the tapped row, and the log message is sent for every tap, before
        // the login-type branch.
        RechargeManager.Get().m_BuyPrice = m_RechargeCellDatas[param].m_MoneyNum;
        NM_SPC_PURCHASEMsg rechargeMsg = new NM_SPC_PURCHASEMsg();
        //==========================登陆充值日志==========================

        RechargeLogMsg _RechargeLogMsg = new RechargeLogMsg();
        _RechargeLogMsg.Send();
        //===============================================================
        switch (LoginData.m_LoginType)
        {
            case Login_Type.a_s__dj:
            case Login_Type.ios__dj:
            case Login_Type.IOS__PP:
            case Login_Type.a_sbdzf:
            case Login_Type.a_s__xm:
                Debug.Log("Send NM_SPC_PURCHASEMsg");
                rechargeMsg.Send();
                break;
            case Login_Type.a_s__uc:
                UCGameSdk.pay(true, (float)m_RechargeCellDatas[param].m_MoneyNum, UCConfig.serverid,
                    LoginManager.Get().loginData.account, LoginManager.Get().loginData.uc_roleName, "3",
                    LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                break;
            case Login_Type.IOS__QY:
                GamePluginBonjour.pushPrepaiChannelPurchaseControllerWithGameKey(m_RechargeCellDatas[param].m_MoneyNum.ToString(), m_RechargeCellDatas[param].m_MoneyInfo);
                break;
            case Login_Type.ias__qy:
                break;
            case Login_Type.IOS__91:
                Bonjour.pay(m_RechargeCellDatas[param].m_ItemID, m_RechargeCellDatas[param].m_MoneyInfo, m_RechargeCellDatas[param].m_MoneyNum,
                    m_RechargeCellDatas[param].m_OriginalMoneyNum, 1, m_RechargeCellDatas[param].m_SellInfo);
                break;
            case Login_Type.a_s360_:
                SeReNM_CL_CHECK_TOKEN _NM_CL_CHECK_TOKEN = new SeReNM_CL_CHECK_TOKEN();
                _NM_CL_CHECK_TOKEN.loginType = (byte)LoginData.m_LoginType;
                _NM_CL_CHECK_TOKEN.Send();
                break;
            case Login_Type.a_s__qy:
                QuyouSDK.rechargeSDK(LoginManager.Get().loginData.account, string.Empty, "RMB 充值",
                   LoginManager.Get().loginData.m_sSelect.qyservername, (int)RechargeManager.Get().m_BuyPrice); ;
                break;
            case Login_Type.a_sbdyx:
                BaiduSDK.recharge((int)RechargeManager.Get().m_BuyPrice, LoginManager.Get().loginData.m_sSelect.serverid.ToString(), "百度1区");
                break;
            case Login_Type.a_sdown:
                DownjoySDK.recharge(RechargeManager.Get().m_BuyPrice.ToString(), m_RechargeCellDatas[param].m_MoneyInfo, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                break;
        }
    }
	
	private void Update()
	{
        // While the input has focus, the window moves to y 240 once, since it only moves from y 0.
        // Losing focus returns it to y 0 with the stored x and z.
        if (m_Input.selected)
		{
			if(this.transform.localPosition.y == 0)
			{
				m_Postion = this.transform.localPosition;
				m_Postion.y = 240;
				this.transform.localPosition = m_Postion;
			}
		}
		else
		{
			if(this.transform.localPosition.y != 0)
			{
				m_Postion.y = 0;
				this.transform.localPosition = m_Postion;
			}
		}
	}
	
	void DealCloseButton()
	{
		RechargeManager.Get().Show(false);
	}
	
	private string getNeededChargeString()
	{
		// The needed amount is the reqPay of the m_AfterVip row minus what the player has charged.
		// 500 required and 320 charged gives "180"; 500 or more charged gives "-".
		int neededCharge = Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(m_AfterVip.ToString() , "reqPay"));
		neededCharge -= GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney;
		if(neededCharge <= 0)
		{
			return "-";
		}
		
		return neededCharge.ToString();
	}
	
	private bool CheckInputSuc()
	{
		string checkStr = m_Input.text;
		if(string.IsNullOrEmpty(checkStr))
		{
			return false;
		}
		// A trailing '|' is dropped before checking, and the rest must be only the digits '0' to
		// '9' (48 to 57). So "120|" passes, while "-5", "1.5" and " 12" fail.
		checkStr = checkStr.TrimEnd("|"[0]);
		if(string.IsNullOrEmpty(checkStr))
		{
			return false;
		}
		for(int i = 0; i < checkStr.Length; ++i)
		{
			int ch = checkStr[i];
			if(ch < 48 || ch > 57)
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// 获取obj中的组建或物件
	/// </summary>
	/// <param name="name"></param>
	/// <typeparam name="T"></typeparam>
	/// <returns></returns>
	private T GetChildComponent<T>(string name, Transform parent) where T : Component
	{
		// Returns null when the child is missing; otherwise returns whatever GetComponent gives,
		// which may also be null.
		if(parent.FindChild(name) == null){
			return null;
		}
		return parent.FindChild(name).GetComponent<T>();
	}
}
