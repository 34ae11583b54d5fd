/*
 * Drives the login board. ConnectGameLogin connects to the selected server and sends the login
 * message. DealLoginOKMsg copies the returned role into CreateRoleManager's createRoleData, then
 * enters the map, asks first if the role is already online, or falls back to role creation.
 * DealLoginFailMsg maps server error codes to messages. OpenServerList fills loginData from the
 * server list. loginBroad stays null until the board loads, and the first Show only requests that
 * load.
 */
using System;
using System.Collections;
using UnityEngine;
using Games.GlobeDefine;

public class LoginManager : UIBase
{
	public LoginData loginData;

	public static LoginManager m_Manager;

	public LoginNewBroad loginBroad;

	public float sendinterval;

	public bool fromCreateRoleBoard;

	public bool isRefreshed;

	/// <summary>
	/// Lazily creates the singleton and runs Init once. Init also sets the scene's ambient light to
	/// white as a side effect.
	/// </summary>
	public static LoginManager Get()
	{
		if (LoginManager.m_Manager == null)
		{
			LoginManager.m_Manager = new LoginManager();
			LoginManager.m_Manager.Init();
		}
		return LoginManager.m_Manager;
	}

	public override void Init()
	{
		RenderSettings.ambientLight = Color.white;
		base.m_Name = "LoginManager";
		base.m_SrcName = "LoginBroad";
		this.loginData = new LoginData();
	}

	public override void Show(bool isShow)
	{
		base.m_isOpen = isShow;
		// The load is requested once, on the first show. Until loginBroad is assigned, Show only
		// records m_isOpen.
		if (isShow && !base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(base.m_SrcName);
		}
		if (this.loginBroad != null)
		{
			this.loginBroad.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				this.loginBroad.ShowUI();
			}
		}
	}

	public void DealLoginOKMsg(string account, long roleid, string rolename, short prof, short model, int level, string gwsip, short gwsport, string lastlogin, bool isonline = false)
	{
		// With an empty rolename, prof and model are not written and keep their earlier values.
		// Model codes -4 to -1 select the four skeletons; any other value, including non-negative
		// ones, falls back to MaleWarrior.
		if (rolename != string.Empty)
		{
			CreateRoleManager.Get().createRoleData.roleProf = prof;
			if (model == -4)
			{
				CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.FemaleMaster;
			}
			else if (model == -3)
			{
				CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.FemaleWarrior;
			}
			else if (model == -2)
			{
				CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleMaster;
			}
			else if (model == -1)
			{
				CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleWarrior;
			}
			else
			{
				CreateRoleManager.Get().createRoleData.roleModel = SkeletonType.MaleWarrior;
			}
		}
		// These fields are written whether or not rolename is empty, so GoInitUI later sees the
		// empty name.
		CreateRoleManager.Get().createRoleData.roleid = roleid;
		CreateRoleManager.Get().createRoleData.roleName = rolename;
		CreateRoleManager.Get().createRoleData.roleLevel = level;
		CreateRoleManager.Get().createRoleData.gwsip = gwsip;
		CreateRoleManager.Get().createRoleData.gwsport = gwsport.ToString();
		CreateRoleManager.Get().createRoleData.lastLogin = lastlogin;
		CreateRoleManager.Get().createRoleData.account = account;
		// An online role outside a reconnect gets a two-button confirm popup; the second button
		// runs Commit, which enters the map. On this branch the empty-name check below is not
		// reached.
		if (isonline && !LoginData.m_reconnect)
		{
			string dicText = GameUI.Get().GetDicText(10200);
			Deploy deploy = new Deploy();
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_bIsShowNotNotice = false;
			deploy.m_sLeftNotice = dicText;
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
			deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
			deploy.m_Function2 = new Func2(this.Commit);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else
		{
			// GoInitUI reads the roleName just stored here, so it takes its role-creation branch.
			if (rolename == string.Empty)
			{
				this.GoInitUI();
				return;
			}
			GameInitManager.Get().gameInitBroad.ChangeSceneInit();
			CreateRoleManager.Get().SendEnterMap();
		}
	}

	/// <summary>
	/// The bool is there only to match the Func2 popup callback signature and is ignored.
	/// </summary>
	public void Commit(bool b = false)
	{
		GameInitManager.Get().gameInitBroad.ChangeSceneInit();
		CreateRoleManager.Get().SendEnterMap();
	}

	private void GoInitUI()
	{
		this.Show(false);
		// When reached from DealLoginOKMsg the name is already empty, so the enter-map branch
		// serves other callers that have a stored name.
		if (CreateRoleManager.Get().createRoleData.roleName != string.Empty)
		{
			GameInitManager.Get().gameInitBroad.ChangeSceneInit();
			CreateRoleManager.Get().SendEnterMap();
		}
		else
		{
			CreateRoleManager.Get().Show(true);
			GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_INIT);
			GameUI.Get().ShowIndicator(false);
		}
	}

	/// <summary>
	/// Nothing happens until the board exists. Codes 0, 1, 3, 4 and 6 show flowing text, code 2
	/// shows a one-button popup with no callback, and any other code shows nothing.
	/// </summary>
	public void DealLoginFailMsg(string account, short errcode)
	{
		if (this.loginBroad != null)
		{
			if (errcode == 0)
			{
				ScreenFlowWordMgr.Get().Add(10186);
			}
			else if (errcode == 1)
			{
				ScreenFlowWordMgr.Get().Add(10185);
			}
			else if (errcode == 2)
			{
				string dicText = GameUI.Get().GetDicText(10199);
				Deploy deploy = new Deploy();
				deploy.m_bIsFoibidOtherOperate = true;
				deploy.m_bIsShowNotNotice = false;
				deploy.m_sCenterNotice = dicText;
				deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				deploy.m_sButText1 = GameUI.Get().GetDicText(10202);
				deploy.m_Function1 = null;
				Popbox1Manager.Get().Show(deploy, true);
			}
			else if (errcode == 3)
			{
				ScreenFlowWordMgr.Get().Add(10651);
			}
			else if (errcode == 4)
			{
				ScreenFlowWordMgr.Get().Add(14029);
			}
			else if (errcode == 6)
			{
				ScreenFlowWordMgr.Get().Add(14030);
			}
			// For every code except 2, an open Popbox1 popup is closed; code 2 keeps the popup it
			// just opened.
			if (errcode != 2 && Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active)
			{
				Popbox1Manager.Get().Show(false);
			}
		}
	}

	/// <summary>
	/// Connects first, because the login message is sent over that connection. The last-login
	/// server id is recorded only after sending.
	/// </summary>
	public void ConnectGameLogin(bool b = false)
	{
		string ip = this.loginData.m_sSelect.ip;
		GameMain.m_sGameMain.ConnectServer(ip, this.loginData.m_sSelect.port.ToString());
		LoginMsg loginMsg = new LoginMsg();
		loginMsg.account = this.loginData.account;
		// The login type's string form is prepended only when missing, so logging in again does
		// not stack the prefix.
		if (!loginMsg.account.StartsWith(LoginData.m_LoginType.ToString()))
		{
			loginMsg.account = LoginData.m_LoginType + loginMsg.account;
		}
		loginMsg.pwd = this.loginData.password;
		loginMsg.serverid = this.loginData.m_sSelect.serverid;
		// ostype and deviceGeneration are set only on Android; other platforms send the message's
		// defaults.
		if (Application.platform == RuntimePlatform.Android)
		{
			loginMsg.ostype = 2;
			loginMsg.deviceGeneration = "Android";
		}
		loginMsg.Send();
		this.loginData.m_lastLoginServerId = this.loginData.m_sSelect.serverid;
	}

	/// <summary>
	/// Copies the registered credentials into loginData so the login form shows them.
	/// </summary>
	public void FromZhuceOK()
	{
		this.loginData.account = ZhuceManager.Get().m_zcData.account;
		this.loginData.password = ZhuceManager.Get().m_zcData.password;
		if (this.loginBroad != null)
		{
			this.loginBroad.UpdateLoginUI(true);
		}
	}

	/// <summary>
	/// Drops the current connection before storing the list. The selection panel opens for every
	/// login type except PC___BP, but the list refresh runs for all of them.
	/// </summary>
	public void OpenServerList(ArrayList array)
	{
		Net.Get().DisConect();
		this.loginData.serverlist = array;
		if (this.loginBroad != null)
		{
			if (LoginData.m_LoginType != Login_Type.PC___BP)
			{
				this.loginBroad.ShowFuwuqiXuanze();
			}
			this.loginBroad.m_fwqxzb.Refresh(this.loginData.serverlist, 1);
			this.loginBroad.apply_serverlist = true;
		}
	}
}
