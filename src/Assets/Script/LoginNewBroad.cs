/*
 * Drives the login screen: it switches between an account panel and a server-selection panel, asks
 * the billing server for the server list and sends the billing login once a server is picked.
 * Start registers the board with LoginManager and fills the inputs from the shared LoginData, then
 * ShowUI opens server selection. Update mirrors the inputs into text1, text2 and text3, and
 * SavePreferance writes those copies to PlayerPrefs on disable and before each validation.
 * StartGame checks the user for the current login type and then hands off to an SDK call or to
 * SendLoginBillingMsg. SendLoginBillingMsg starts a countdown in LoginManager.sendinterval that
 * TickLoad runs down.
 */
using UnityEngine;

public class LoginNewBroad : MonoBehaviour
{
	/// <summary>
	/// Last seen account text; SavePreferance saves this copy, not loginData.account.
	/// </summary>
	private string text1 = string.Empty;

	/// <summary>
	/// Last seen password text; SavePreferance passes it to Encryption when the password is
	/// remembered.
	/// </summary>
	private string text2 = string.Empty;

	/// <summary>
	/// Last seen selected-server name from m_UILabelList[3]; saved as "servername".
	/// </summary>
	private string text3 = string.Empty;

	public UILoginInput m_nameInput;

	public UILoginInput m_passwordInput;

	public UILabel[] m_UILabelList;

	public UILabel warningLb;

	public UISlicedSprite m_UISRemPW;

	private LoginData loginData;

	public GameObject m_DengluBroad;

	public GameObject m_FuwuqixuanzeBroad;

	private string m_strServerName;

	public FuwuqiXuanzeBroad m_fwqxzb;

	public UISlicedSprite m_UIIBStart;

	/// <summary>
	/// When false, WantSelectServer requests the server list from billing; when true, it redraws
	/// the server panel from loginData.serverlist.
	/// </summary>
	public bool apply_serverlist;

	public GameObject m_fwqxzStartBtnObj;

	public UILabel m_startLabel;

	private void Start()
	{
		// Registers this board with LoginManager and caches the shared LoginData, which every
		// later method reads and writes.
		LoginManager.Get().loginBroad = this;
		loginData = LoginManager.Get().loginData;
		SetFont();
		UISprite component = base.transform.FindChild("Denglu/Background/SlicedSprite (bg)").GetComponent<UISprite>();
		component.atlas = GameUI.Get().m_PubBGAtlas;
		component.spriteName = "bg";
		component.color = new Color(54f / 255f, 32f / 255f, 11f / 255f);
		component = base.transform.FindChild("FuwuqiXuanze_PP/Background/SlicedSprite (bg)").GetComponent<UISprite>();
		component.atlas = GameUI.Get().m_PubBGAtlas;
		component.spriteName = "bg";
		component.color = new Color(43f / 255f, 21f / 255f, 0f / 255f);
		UILabel uILabel = NGUITools.AddWidget<UILabel>(base.transform.FindChild("FuwuqiXuanze_PP/Background").gameObject);
		uILabel.font = GameUI.Get().m_MyFont;
		uILabel.color = new Color(196f / 255f, 178f / 255f, 7f / 255f);
		uILabel.text = GameUI.Get().GetDicText(14008);
		uILabel.transform.localPosition = new Vector3(0f, -170f, -3f);
		uILabel.transform.localScale = new Vector3(22f, 22f, 0f);
		m_UIIBStart.color = Color.white;
		// Sizes the board's collider to the full screen.
		base.collider.GetComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 0f);
		GameObject gameObject = GameObject.Find("GameObject");
		if (gameObject != null)
		{
			Transform transform = gameObject.transform.Find("Camera_2");
			if (transform != null)
			{
				transform.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}
		}
		// Fills the inputs from loginData before ShowUI, so remembered values show at once.
		UpdateLoginUI();
		ShowUI();
		// Resets the position that Update may have raised.
		base.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	private void SetFont()
	{
		base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}

	public void ShowUI()
	{
		// Both branches open server selection; only a fresh PC___BP login (not coming back from
		// role creation) also shows the account panel.
		if (LoginManager.Get().fromCreateRoleBoard)
		{
			WantSelectServer();
			return;
		}
		WantSelectServer();
		if (LoginData.m_LoginType == Login_Type.PC___BP)
		{
			ShowDenglu();
		}
	}

	private void Update()
	{
		if (m_nameInput != null && m_nameInput.text != text1)
		{
			text1 = m_nameInput.text;
		}
		if (m_passwordInput != null && m_passwordInput.text != text2)
		{
			text2 = m_passwordInput.text;
		}
		if (m_UILabelList[3] != null && m_UILabelList[3].text != text3)
		{
			text3 = m_UILabelList[3].text;
		}
		// While either input is selected the board is raised 275 units, and it drops back to the
		// origin when neither is; checking the current position first means it is set only once
		// per change.
		if (m_nameInput.selected || m_passwordInput.selected)
		{
			if (base.transform.localPosition == new Vector3(0f, 0f, 0f))
			{
				base.transform.localPosition = new Vector3(0f, 275f, 0f);
			}
		}
		else if (base.transform.localPosition != new Vector3(0f, 0f, 0f))
		{
			base.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// The value i picks the label text: 1 uses dictionary text 10498, 2 uses 10499, and any other
	/// value leaves the label unchanged.
	/// </summary>
	private void SetFWQXZStartButtonEnable(bool can, int i = 1)
	{
		if (can)
		{
			m_fwqxzStartBtnObj.SetActiveRecursively(true);
			if (i == 1)
			{
				m_startLabel.text = GameUI.Get().GetDicText(10498);
			}
			else if (i == 2)
			{
				m_startLabel.text = GameUI.Get().GetDicText(10499);
			}
		}
		else
		{
			m_fwqxzStartBtnObj.SetActiveRecursively(false);
		}
	}

	private void SetStartButtonEnable(bool can)
	{
	}

	private void RemberPassword()
	{
		// Toggles the remember flag, and the check sprite is shown only while the flag is set.
		loginData.m_bRemberPW = !loginData.m_bRemberPW;
		if (loginData.m_bRemberPW)
		{
			m_UISRemPW.gameObject.active = true;
		}
		else
		{
			m_UISRemPW.gameObject.active = false;
		}
	}

	public void StartGame()
	{
		// IsAvailUser may start an SDK login itself and return false; in that case nothing is sent
		// now.
		if (!IsAvailUser())
		{
			return;
		}
		if (m_UILabelList[3].text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10255);
			return;
		}
		// A selected server whose entry in the list has state 5 is refused with text 10256.
		for (int i = 0; i < m_fwqxzb.m_alServerMsg.Count; i++)
		{
			if (m_UILabelList[3].text == ((ServerInfo)m_fwqxzb.m_alServerMsg[i]).name && ((ServerInfo)m_fwqxzb.m_alServerMsg[i]).state == 5)
			{
				ScreenFlowWordMgr.Get().Add(10256);
				return;
			}
		}
		// Role creation is open and the chosen server is the last one logged into, so the login
		// screen just hides and no new login is sent.
		if (CreateRoleManager.Get().m_isOpen && LoginManager.Get().loginData.m_sSelect.serverid == LoginManager.Get().loginData.m_lastLoginServerId)
		{
			LoginManager.Get().Show(false);
			return;
		}
		// A non-zero sendinterval means a billing login is still waiting or has just timed out, so
		// repeated presses send nothing.
		if (!(LoginManager.Get().sendinterval == 0f))
		{
			return;
		}
		switch (LoginData.m_LoginType)
		{
		case Login_Type.IOS__Q9:
		case Login_Type.IOS__QY:
		case Login_Type.ias__qy:
			GamePluginBonjour.requestPostServerMsgWithServerIdAndServerName(LoginManager.Get().loginData.m_sSelect.qyserverid.ToString(), LoginManager.Get().loginData.m_sSelect.qyservername, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
			break;
		case Login_Type.a_s__qy:
			QuyouSDK.checkSDK(LoginManager.Get().loginData.m_sSelect.qyserverid.ToString());
			break;
		case Login_Type.PC___BP:
		case Login_Type.IOS__91:
		case Login_Type.IOS__PP:
		case Login_Type.a_s360_:
		case Login_Type.a_s__uc:
		case Login_Type.a_s__xm:
		case Login_Type.a_sbdyx:
		case Login_Type.a_sdown:
		case Login_Type.a_sbdzf:
		case Login_Type.ios__dj:
			SendLoginBillingMsg();
			break;
		default:
			SendLoginBillingMsg();
			break;
		}
	}

	public void SendLoginBillingMsg()
	{
		// Opens the billing connection before the login message is built and sent.
		Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
		SeReNM_LOGINBilling seReNM_LOGINBilling = new SeReNM_LOGINBilling();
		seReNM_LOGINBilling.account = loginData.account;
		// Prefixes the account with the login type's enum name unless it already has it, for
		// example PC___BP and "abc" give "PC___BPabc"; login_type carries the enum's numeric value
		// as text.
		if (!seReNM_LOGINBilling.account.StartsWith(LoginData.m_LoginType.ToString()))
		{
			seReNM_LOGINBilling.account = LoginData.m_LoginType + loginData.account;
		}
		seReNM_LOGINBilling.pwd = loginData.password;
		seReNM_LOGINBilling.login_type = ((byte)LoginData.m_LoginType).ToString();
		seReNM_LOGINBilling.platform_type = 1;
		seReNM_LOGINBilling.Send();
		// The wait popup and the countdown start only when MainManager has no board; sendinterval
		// is set to 10 for TickLoad to run down.
		if (MainManager.Get().m_Broad == null)
		{
			LoginManager.Get().sendinterval = 10f;
			new LoadCommond(TickLoad);
			Deploy deploy = new Deploy();
			deploy.m_needXBtn = false;
			deploy.m_needCenterBtn = false;
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_bIsShowNotNotice = false;
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(10489);
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(10120);
			deploy.m_Function1 = ServerResponsed;
			Popbox1Manager.Get().Show(deploy, true);
		}
	}

	public void ServerResponsed(bool b = false)
	{
	}

	/// <summary>
	/// Runs down sendinterval by the frame time and returns false while it is still positive. Once
	/// it has gone negative it shows the text 10199 popup, then resets to 0 and returns true. If
	/// sendinterval was set to exactly 0 elsewhere, the next call returns true with no popup.
	/// </summary>
	private bool TickLoad()
	{
		if (LoginManager.Get().sendinterval > 0f)
		{
			LoginManager.Get().sendinterval -= Time.deltaTime;
			// Exactly zero after the subtraction would look like "never started", so it is pushed
			// to -0.1 and the next call shows the timeout popup.
			if (LoginManager.Get().sendinterval == 0f)
			{
				LoginManager.Get().sendinterval = -0.1f;
			}
			return false;
		}
		if (LoginManager.Get().sendinterval < 0f)
		{
			Deploy deploy = new Deploy();
			deploy.m_needXBtn = false;
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_bIsShowNotNotice = false;
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(10199);
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(10120);
			deploy.m_Function1 = ServerResponsed;
			Popbox1Manager.Get().Show(deploy, true);
		}
		LoginManager.Get().sendinterval = 0f;
		return true;
	}

	/// <summary>
	/// With encryption true, each char is shifted left by two random amounts from 0 to 3. The two
	/// digits per char are stored in PlayerPrefs under the braced key, and that string is
	/// overwritten on every call. Decoding shifts right by the second digit and then by the first,
	/// so 'A' (65) with digits "12" becomes 65&lt;&lt;1&lt;&lt;2 = 520 and decodes back
	/// 520&gt;&gt;2&gt;&gt;1 = 65. Decoding returns null when no digits were stored, and it needs
	/// two stored digits per char of the input. A null password gives null either way.
	/// </summary>
	public static string Encryption(string password, bool encryption = true)
	{
		string text = null;
		if (encryption)
		{
			if (password != null)
			{
				char[] array = password.ToCharArray();
				for (int i = 0; i < password.Length; i++)
				{
					char c = array[i];
					// UnityEngine.Random.Range with ints excludes the upper bound, so each shift
					// is 0 to 3.
					int num = Random.Range(0, 4);
					int num2 = Random.Range(0, 4);
					text += num;
					text += num2;
					c = (char)(c << (num & 0x1F));
					c = (char)(c << (num2 & 0x1F));
					array[i] = c;
				}
				PlayerPrefs.SetString("{e03791fac35923021}", text);
				return new string(array);
			}
			return null;
		}
		if (password != null)
		{
			char[] array2 = password.ToCharArray();
			// "HH" is only the default for a missing key, which signals that nothing was ever
			// encoded.
			char[] array3 = PlayerPrefs.GetString("{e03791fac35923021}", "HH").ToCharArray();
			if (new string(array3) == "HH")
			{
				return null;
			}
			for (int j = 0; j < password.Length; j++)
			{
				char c2 = array2[j];
				int num3 = System.Convert.ToInt32(array3[2 * j + 1].ToString());
				c2 = (char)(c2 >> (num3 & 0x1F));
				num3 = System.Convert.ToInt32(array3[2 * j].ToString());
				c2 = (char)(c2 >> (num3 & 0x1F));
				array2[j] = c2;
			}
			return new string(array2);
		}
		return null;
	}

	private void kuaisuzhuce()
	{
		// Hides the login screen and opens the registration screen.
		LoginManager.Get().Show(false);
		ZhuceManager.Get().Show(true);
	}

	public void SetMsg(string msg)
	{
		warningLb.text = msg;
	}

	public void ShowDenglu()
	{
		// Each panel is hidden by deactivating it and scaling it to zero, and shown by restoring
		// both.
		m_FuwuqixuanzeBroad.SetActiveRecursively(false);
		m_FuwuqixuanzeBroad.transform.localScale = Vector3.zero;
		m_DengluBroad.transform.localScale = Vector3.one;
		m_DengluBroad.SetActiveRecursively(true);
		if (loginData.m_bRemberPW)
		{
			m_UISRemPW.gameObject.active = true;
		}
		else
		{
			m_UISRemPW.gameObject.active = false;
		}
	}

	public void ShowFuwuqiXuanze()
	{
		m_DengluBroad.SetActiveRecursively(false);
		m_DengluBroad.transform.localScale = Vector3.zero;
		m_FuwuqixuanzeBroad.transform.localScale = Vector3.one;
		m_FuwuqixuanzeBroad.SetActiveRecursively(true);
		// The server panel's start button is hidden for a fresh PC___BP login and shown with text
		// 10498 for SDK logins. After role creation it is shown with text 10499.
		if (!LoginManager.Get().fromCreateRoleBoard)
		{
			if (LoginData.m_LoginType == Login_Type.PC___BP)
			{
				SetFWQXZStartButtonEnable(false);
			}
			else
			{
				SetFWQXZStartButtonEnable(true);
			}
		}
		else if (LoginManager.Get().fromCreateRoleBoard)
		{
			SetFWQXZStartButtonEnable(true, 2);
		}
	}

	public void WantSelectServer()
	{
		// Activates this board and marks LoginManager open before the server-list request or the
		// redraw.
		base.gameObject.active = true;
		LoginManager.Get().m_isOpen = true;
		if (!apply_serverlist)
		{
			Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
			SeReNM_SERVER_LIST seReNM_SERVER_LIST = new SeReNM_SERVER_LIST();
			seReNM_SERVER_LIST.Send();
			NotificationPush.SendTokenService();
		}
		else
		{
			ShowFuwuqiXuanze();
			m_FuwuqixuanzeBroad.GetComponent<FuwuqiXuanzeBroad>().Refresh(loginData.serverlist, 1);
		}
	}

	/// <summary>
	/// Looks up the server by id in the panel's list; an unmatched id keeps a fresh ServerInfo.
	/// </summary>
	private void SelectServer(int serverid)
	{
		ServerInfo serverInfo = new ServerInfo();
		for (int i = 0; i < m_fwqxzb.m_alServerMsg.Count; i++)
		{
			if (((ServerInfo)m_fwqxzb.m_alServerMsg[i]).serverid == serverid)
			{
				serverInfo = (ServerInfo)m_fwqxzb.m_alServerMsg[i];
				break;
			}
		}
		// A server under maintenance shows its maintain_info with text 25017 on the button, and
		// the previous selection stays unchanged.
		if (serverInfo.maintain == 1)
		{
			Deploy deploy = new Deploy();
			deploy.m_needXBtn = false;
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_bIsShowNotNotice = false;
			deploy.m_sCenterNotice = serverInfo.maintain_info;
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(25017);
			Popbox1Manager.Get().Show(deploy, true);
			return;
		}
		// Updates the visible name and loginData.m_sSelect together, then reopens the UI through
		// ShowUI.
		m_UILabelList[3].text = serverInfo.name;
		loginData.m_sSelect = serverInfo;
		ShowUI();
		SetStartButtonEnable(true);
	}

	public ServerInfo GetCurentServerInfo()
	{
		return loginData.m_sSelect;
	}

	public void UpdateLoginUI(bool fromzhuce = false)
	{
		m_nameInput.text = loginData.account;
		m_nameInput.UpdateLabel();
		// The password is filled in only when it is remembered or the call comes right after
		// registration.
		if (loginData.m_bRemberPW || fromzhuce)
		{
			m_passwordInput.text = loginData.password;
			m_passwordInput.UpdateLabel();
		}
		m_UILabelList[3].text = loginData.m_sSelect.name;
		if (loginData.m_sSelect.name == string.Empty || loginData.m_sSelect.ip == string.Empty || loginData.m_sSelect.port == 0)
		{
			SetStartButtonEnable(false);
		}
		else
		{
			SetStartButtonEnable(true);
		}
	}

	private void OnDisable()
	{
		// Preferences are saved whenever the board is disabled.
		SavePreferance();
	}

	private void SavePreferance()
	{
		if (loginData != null)
		{
			if (loginData.m_bRemberPW)
			{
				// The password is stored only while remembering is on; otherwise only the flag
				// changes and any earlier "PW" value stays.
				PlayerPrefs.SetInt("RemPW", 1);
				PlayerPrefs.SetString("PW", Encryption(text2));
			}
			else
			{
				PlayerPrefs.SetInt("RemPW", 0);
			}
			// Server ip, port, id and qyserverid come from the current selection, not from the
			// labels.
			PlayerPrefs.SetString("user", text1);
			PlayerPrefs.SetString("servername", text3);
			PlayerPrefs.SetString("serverip", loginData.m_sSelect.ip);
			PlayerPrefs.SetInt("serverport", loginData.m_sSelect.port);
			PlayerPrefs.SetInt("serverid", loginData.m_sSelect.serverid);
			PlayerPrefs.SetInt("qyserverid", loginData.m_sSelect.qyserverid);
		}
	}

	private bool CheckAndSetLoginData()
	{
		// Null input text returns false without any message.
		if (m_nameInput.mText == null || m_passwordInput.mText == null)
		{
			return false;
		}
		// Preferences are saved before validation, so rejected input is still persisted.
		SavePreferance();
		// Checks run in order (account 10257, password 10258, server 10255), and only the first
		// failure is shown.
		if (m_nameInput.text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10257);
			return false;
		}
		if (m_passwordInput.text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10258);
			return false;
		}
		if (m_UILabelList[3].text == string.Empty)
		{
			ScreenFlowWordMgr.Get().Add(10255);
			return false;
		}
		// loginData is updated only once all three checks pass.
		loginData.account = m_nameInput.text;
		loginData.password = m_passwordInput.text;
		return true;
	}

	/// <summary>
	/// With login true, a missing account or session shows text 10260 and starts that platform's
	/// SDK login. With login false, it only reports the state. Any type not listed is never valid.
	/// </summary>
	public bool IsAvailUser(bool login = true)
	{
		switch (LoginData.m_LoginType)
		{
		case Login_Type.PC___BP:
			// The PC check with login false needs only a stored account; with login true it
			// validates and copies the inputs.
			if (!login)
			{
				if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
				{
					return false;
				}
				return true;
			}
			return CheckAndSetLoginData();
		case Login_Type.IOS__91:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account) || string.IsNullOrEmpty(LoginManager.Get().loginData.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					Connect91.Login();
				}
				return false;
			}
			return true;
		case Login_Type.IOS__PP:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectPPApp.Login();
				}
				return false;
			}
			return true;
		case Login_Type.IOS__Q9:
		case Login_Type.IOS__QY:
		case Login_Type.ias__qy:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectQuYou.rloadLogin();
				}
				return false;
			}
			return true;
		case Login_Type.a_s360_:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectQiHoo.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__uc:
			// For UC, the user counts as valid when there is an account or UCConfig.logined is
			// set, so either one is enough.
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account) && !UCConfig.logined)
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					UCCallbackMessage.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__xm:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectXiaoMi.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sbdyx:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectBaidu.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sbdzf:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectBaiduPay.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__qy:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account) || string.IsNullOrEmpty(LoginManager.Get().loginData.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectQuyouAndroid.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_sdown:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectDownjoy.Login();
				}
				return false;
			}
			return true;
		case Login_Type.a_s__dj:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account) || string.IsNullOrEmpty(LoginManager.Get().loginData.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					AndroidConnectDJGame.Login();
				}
				return false;
			}
			return true;
		case Login_Type.ios__dj:
			if (string.IsNullOrEmpty(LoginManager.Get().loginData.account) || string.IsNullOrEmpty(LoginManager.Get().loginData.m_SessionID))
			{
				if (login)
				{
					ScreenFlowWordMgr.Get().Add(10260);
					ConnectDJGame.Login();
				}
				return false;
			}
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Shows the server name both on the given label and on the board's server label, and makes it
	/// the current selection.
	/// </summary>
	public void SetDefaultServer(UILabel lastserver, ServerInfo si)
	{
		lastserver.text = si.name;
		m_UILabelList[3].text = si.name;
		loginData.m_sSelect = si;
	}

	private void ServerFromLogin()
	{
		// Clearing this flag makes ShowUI and ShowFuwuqiXuanze follow the fresh-login path again.
		LoginManager.Get().fromCreateRoleBoard = false;
	}
}
