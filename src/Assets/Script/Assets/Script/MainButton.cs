/*
 * Routes taps on the main-screen UI buttons to game actions, choosing the handler by the clicked
 * GameObject's name in OnClick and a line number by option name in OnSelectionChange; nothing in
 * this class calls either of them. Most handlers first read the current map type from
 * GameMain.m_sGameMain and then do one of three things: show a flow-word message, build a Deploy
 * for a two-button Popbox2Manager popup whose second-button callback performs the action, or act
 * at once. The actions open manager boards, send network messages or request a scene change. The
 * class also writes click flags into other managers (IsClick here,
 * RoadToWestBoardManager.clickToShow, HellHuoDongManager.m_IsClick, MainManager.b_skyClick).
 */
using System;
using UnityEngine;

public class MainButton : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every MainButton instance. It starts false, and in this class
	/// only ButLeiJiLogin sets it (to true); nothing here resets it.
	/// </summary>
	public static bool IsClick = false;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// The handler is picked purely by gameObject.name, so renaming a button in the scene silently
	/// stops it from working. A name with no matching case does nothing. String switches are
	/// case-sensitive, so "Button(Email)" and "Button(email)" each need their own case, and both
	/// lead to ButEmail.
	/// </summary>
	void OnClick()
	{
		switch (gameObject.name)
		{
		case "But(1online)":
			{
				ButOnline();
				break;
			}
		case "But(2login)":
			{
				ButLogin();
				break;
			}
		case "But(3huodong)":
			{
				ButHuodong();
				break;
			}
		case "But(7xianyu)":
			{
				ButGodRegion();
				break;
			}
		
		case "But(5xiulianchang)":
			{
				ButXiuLianChang();
				break;
			}
		case "But(6boyi)":
			{
				ButBoyi();
				break;
			}
		case "But(6lixianJingji)":
			{
				ButPaiHangBang();
				break;
			}
		case "But(3dazuo)":
			{
				ButDazuo();
				break;
			}
		case "But(5qiandao)":
			{
				QianDao();
				break;
			}
		case "But(8chongzhituisong)":
			{
				ChongZhiTuiSong();
				break;
			}
		case "But(4Bati)":
			{
				ButBati();
				break;
			}
        case "Button(leijilogin)":
			{
                ButLeiJiLogin();
				break;
			}
		case "Button(lianxulogin)":
			{
                ButLianXuLogin();
				break;
			}
			
		case "But(1role)":
			{
				ButRole();
				break;
			}
		case "But(2bag)":
			{
				ButBag();
				break;
			}
		case "But(3skill)":
			{
				ButSkill();
				break;
			}
		case "But(4lead)":
			{
				ButPartner();
				break;
			}
		case "But(5chibang)":
			{
				ButChiBang();
				break;
			}
		case "But(6friend)":
			{
				ButFriend();
				break;
			}
		case "But(7shop)":
			{
				ButShop();
				break;
			}
		case "But(8fabao)":
			{
				ButFaBao();
				break;
			}
		case "But(9sets)":
			{
                ButSetting();
				break;
			}
		case "Button(Email)":
			{
				ButEmail();
				break;
			}
			
		case "But(dinghaishenzhen)":
			{
				ButDingHaiShenZhen();
				break;
			}
			
		case "Button(0qicheng)":
			{
				ButQiCheng();
				break;
			}
		case "Button(1guaji)":
			{
				ButGuaQi();
				break;
			}
		
		case "Button(4chubing)":
			{
				ButChuBing();
				break;
			}
		case "Button(5task)":
			{
				ButTask();
				break;
			}
		case "Button(sound)":
			{
				ButSound();
				break;
			}
		case "Button(xiao)":
			{
				ButShadow();
				break;
			}
		case "Button(map)":
			{
				ButMap();
				break;
			}
		case "Button(yin)":
			{
				ButShowOthers();
				break;
			}
		case "Button(Chang)":
            {
                ButChang();
				break;
			}
		case "Button(search)":// 新手帮助
            {
                ButSearch();
				break;
			}
        case "Button(autoBattle)":// 自动战斗
            {
                AutoBattle();
                break;
            }
        case "Button(followBattle)":// 跟随战斗
            {
                FollowBattle();
                break;
            }
        case "Button(qunou)":// 群凑
            {
                QunOu();
                break;
            }
		case "Button(Chat)":// 聊天按钮
			{
				ButChat();
				break;
			}
        case "Button(1di)":// 冥界活动
            {
                ButHell();
                break;
            }
        case "Button(2tian)":// 神界活动
            {
                ButWelkin();
                break;
            }
        case "Button(3shou)":// 副本活动
            {
                ButShou();
                break;
            }
        case "Button(email)":
            {
                ButEmail();
                break;
            }
        // Both trial buttons share ButLun and differ only in the index passed to ShowInvite: 0 for
        // lun1, 1 for lun2.
        case "Button(lun1)":// 轮回试炼之挑战
            {
                ButLun(0);
                break;
            }
        case "Button(lun2)":// 轮回试炼之排行
            {
                ButLun(1);
                break;
            }
        case "Button(you)":// 打开好友界面
            {
                ButYou();
                break;
            }
        case "But(ShouChong)":
            {
                ButShouChong();
                break;
            }
        // Nothing happens when the main board is absent. The same null guard on m_Broad appears in
        // the other handlers that close an animation before opening a board.
        case "Button(<)":
            {
                if (MainManager.Get().m_Broad != null)
                {
                    MainManager.Get().m_Broad.SetHideRightButs();
                }
                break;
            }
        case "Button(challenge)": //冠军系统applyschallenge
            {
                ButAcceptSerChallenge();
                break;
            }
        case "But(yonghuzhogxin)":
            {
                // One login type opens its SDK entrance page. Every other login type gets the
                // switch-user confirmation popup instead.
                if (LoginData.m_LoginType == Login_Type.a_s__xm)
                {
                    XiaoMiSDK.openEntrancePage(); //小米论坛
                }
                else
                {
                    ShowExitTipPanel();
                }


                break;
            }
		}
	}

    /// <summary>
    /// 弹出用户中心提示面板
    /// </summary>
    public static void ShowExitTipPanel()
    {
       
        // Does nothing until GameUI reports InitOK, because the popup text is looked up through
        // GameUI's dictionary.
        if (GameUI.Get().InitOK)
        {
            int testID = 0;
            // Chooses which dictionary text the popup shows. The three listed login types share
            // 10359, and every other type falls to 12574.
            switch (LoginData.m_LoginType)
            {
                case Login_Type.a_s__qy:
                case Login_Type.a_s__xm:
                case Login_Type.a_sbdyx:
                    testID = 10359;
                    break;
                default:
                    testID = 12574;
                    break;
            }

            Deploy deploy = new Deploy();
            deploy.m_bIsFoibidOtherOperate = true;
            deploy.m_sCenterNotice = GameUI.Get().GetDicText(testID);// 真的要切换用户吗?
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);// 取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(25017);// 确实
            // Only the second button gets a callback, so confirming runs ChangePlayerId(bool). The
            // first button has no callback set here.
            deploy.m_Function2 = ChangePlayerId;
            Popbox2Manager.Get().Show(deploy, true);
        }
    }

    /// <summary>
    /// 切换角色
    /// </summary>
    /// <param name="param"></param>
    public static void ChangePlayerId( bool param)
    {
        // The bool parameter is not read. Some login types only hand control to the platform's own
        // account-switch or entry call and leave the game running. The QY types, UC and the
        // default case end with GameClient.QuitGame.
        switch (LoginData.m_LoginType)
        {
           

            case Login_Type.IOS__91:
                Connect91.Enter91();
                break;
            case Login_Type.IOS__PP:
                PPAppPlatformBonjour.EnterPlatform();
                break;

            //  奇元
            case Login_Type.IOS__QY:
            case Login_Type.ias__qy:
                GamePluginBonjour.rloadLogin();
                GameClient.QuitGame();
                break;
            //360
            case Login_Type.a_s360_:
                QHSDK.switchAccount(true, false);
                break;
            // UCsdk
            case Login_Type.a_s__uc:
                // For UC the float button is destroyed, then the user is logged out, then the SDK
                // is exited, all before the game quits.
                UCGameSdk.destroyFloatButton();
                UCGameSdk.logout();
                UCGameSdk.exitSDK();    //退出
                GameClient.QuitGame();
                break;

            case Login_Type.ios__dj:
                DJGamePlatform.switchAccount();
                break;
            default:
                GameClient.QuitGame();
                break;
        }
    }

    // 请求冠军系统
    private void ButAcceptSerChallenge()
    {
        // Mixes two sources for the map: m_CurMapType for the two battleground checks and
        // GetMapType() for sky and teamwork. The challenge is forwarded to the main board only
        // when none of the four types match, and only if the board exists.
        if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND &&
            GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND &&
            GameMain.m_sGameMain.GetMapType() != BP_MAP_TYPE.MAP_TYPE_SKY &&
            GameMain.m_sGameMain.GetMapType() != BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            if (MainManager.Get().m_Broad != null)
            {
                MainManager.Get().m_Broad.AcceptSerChallenge();
            }
        }
        else
        {
            // Sky is tested first, through GetMapType(), so it wins over the m_CurMapType checks
            // below. Each blocked map type shows its own message id.
            if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
            {
                ScreenFlowWordMgr.Get().Add(34016);
            }
            else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            {
                ScreenFlowWordMgr.Get().Add(34038);
            }
            else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
            {
                ScreenFlowWordMgr.Get().Add(26053);
            }
        }
    }
	
	void OnSelectionChange(string name)
	{
		// Maps "xian1" to "xian7" onto line ids 1 to 7; for example, "xian3" sends 3. Any other
		// name leaves line at 0, and the message is still sent with 0.
		int line = 0;
		switch (name)
		{
		case "xian1":
			{
				line = 1;
				break;
			}
		case "xian2":
			{
				line = 2;
				break;
			}
		case "xian3":
			{
				line = 3;
				break;
			}
		case "xian4":
			{
				line = 4;
				break;
			}
		case "xian5":
			{
				line = 5;
				break;
			}
		case "xian6":
			{
				line = 6;
				break;
			}
		case "xian7":
			{
				line = 7;
				break;
			}
		}
		SendEnterLine s = new SendEnterLine();
		s.m_LineId = line;
		s.Send();
	}
	
    /// <summary>
    /// Opens the system settings board directly, with no map checks.
    /// </summary>
    private void ButSetting()
    {
        SystemSettingBoardManager.Get().Show(true);
    }
	
	private void ButEmail()
	{
		MailBoxBoardManager.Get().Show(true);
	}
	
    private void ButOnline()
    {
        // Sends the online-reward request with no fields set and no map checks; whatever follows
        // is left to the reply handling.
        OnLineAwardResultMsg s = new OnLineAwardResultMsg();
        s.Send();
    }
	
    private void ButLogin()
    {
		// errcode is set to 0 on the outgoing message before it is sent.
		SeReNM_LOGIN_REWARD send = new SeReNM_LOGIN_REWARD();
		send.errcode = 0;
		send.Send();
    }
	
	private void ButHuodong()
	{
		// The animation is closed only if the main board exists, but the activity board is shown
		// either way. ButDingHaiShenZhen, ChongZhiTuiSong, ButLeiJiLogin and ButShouChong use the
		// same pattern.
		if (MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseHuodongAnimation();
		}
		ActivityYYNewManager.Get().Show(true);
	}
	
	private void ButDingHaiShenZhen()
	{
		if (MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseDingHaiShenZhenAnimation();
		}
		DingHaiShenZhenManager.Get().Show(true);
	}
	
	public static void ButGodRegion()
	{
		// The first test reads GetMapType() and the rest read m_CurMapType. The six listed types
		// all get 34039, teamwork gets 26053, and only other maps open the god-region board on its
		// ranking tag.
		if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
        else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
		else
		{
			GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_PAIHANGBANG);
		}
	}
	
	private void ButChiBang()
	{
		WingManager.Get().Show(true);
	}
	
	private void ButBoyi()
	{
	}
	
	/// <summary>
	/// Static, so it can be called without a button instance. The board opens only when
	/// AthleticsEnable() is true; otherwise only the message is shown.
	/// </summary>
	public static void ButPaiHangBang()
	{
		if (AthleticsHonourManager.AthleticsEnable())
		{
			AthleticsHonourManager.Get().Show(true);
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(10616);  // 功能未开启
			return;
		}
	}
	
	private void QianDao()
	{
		// The CanLeaveMap gate runs before any map check, so a player who cannot leave sees only
		// 10077 whatever map they are on.
		if (GameMain.m_sGameMain.m_Me.CanLeaveMap() == false)
		{
			ScreenFlowWordMgr.Get().Add(10077);
			return;
		}
		// Plot and hell maps ask for confirmation first. They use the same buttons and callbacks
		// and differ only in the left-notice text (10270 against 34044).
		if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(GoToQianDao);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sLeftNotice = GameUI.Get().GetDicText(10270);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(GoToQianDao);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sLeftNotice = GameUI.Get().GetDicText(34044);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_MYHOME)
		{
		} else
		{
			// Other maps skip the popup and call the confirm callback directly; true is passed
			// only to match its Func2 signature.
			GoToQianDao(true);
		}
	}
	
	/// <summary>
	/// Ignores its bool, which exists so the method can serve as a popup callback. The GoAndTalk it
	/// creates is not stored anywhere.
	/// </summary>
	private void GoToQianDao(bool s) {
		new GoAndTalk(9001, 0);
	}
	
	private void ChongZhiTuiSong()
	{
		if (MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseHaoLiAnimation();
		}
		HaoLiSongBuTingManager.Get().Show(true);
	}
	
	private void ButDazuo()
	{
		// Sends the zazen start request only when ObjManager allows it. Otherwise the same
		// dictionary string 34045 is shown twice: once as a flow word with a 0 argument, and once
		// as a system line in chat.
		if (ObjManager.Get().IsDaZuoAble())
		{
			SeReZazenBeginMsg req = new SeReZazenBeginMsg();
			req.Send();
		}
		else
		{
            string ss = GameUI.Get().GetDicText(34045);
            ScreenFlowWordMgr.Get().Add(ss, 0);
            ChatManager.Get().AddSysText(ss);
		}
	}
	
	private void ButRole()
	{
		RoleManager.Get().Show();
	}
	
	private void ButBag()
	{
		BagManager.Get().Show();
	}
	
	private void ButSkill()
	{
		// The tag is written before Show, so it is already in place when the skill board opens.
		SkillManager.Get().m_tag = SkillBoardTag.FALI;
		SkillManager.Get().Show();
	}

    private void ButLeiJiLogin()
    {
        if (MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.CloseLeiJiDengLuAnimation();
        }

        LeiJiLoginManager.Get().Show(true);

		// Set after the board is shown; this is the only place in this class that writes IsClick.
		IsClick = true;
    }
	
	public static void ButLianXuLogin()
	{
		if (MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseManManXiXingLuAnimation();
		}
        // The open level comes from the global text "westwalkopenlevel" and is read with
        // int.Parse, which throws if that text is not an integer. For example, at level 29 against
        // "30" the player only sees 10497; at level 30 the request is sent.
        if (GameMain.m_sGameMain.m_Me.GetLevel() < int.Parse(GameUI.Get().GetGlobalText("westwalkopenlevel"))) {
            ScreenFlowWordMgr.Get().Add( 10497 );// 达到x级开放
        }
        else
        {
            SendREQUESTSERIESLOGINSTATE send = new SendREQUESTSERIESLOGINSTATE();
            send.Send();
			// Set only on the path that sends the request, and after sending it.
			RoadToWestBoardManager.clickToShow = true;
        }
	}
	
	/// <summary>
	/// The checks run in order and the first match wins. Each blocked map type gets its own
	/// message; guard war is read from m_CurMapType while the others use GetMapType(). Only
	/// unlisted maps open the general board.
	/// </summary>
	public static void ButPartner()
	{
		if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            ScreenFlowWordMgr.Get().Add(20024);
        }
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			ScreenFlowWordMgr.Get().Add(34042);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
		else
		{
			GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_NORMAL);
		}
	}
	
	private void ButBangpai()
	{
	}
	
	private void ButFriend()
	{
		FriendManager.Get().FriendView();
	}
	
	private void ButShop()
	{
		ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
	}
	
	/// <summary>
	/// Blocks the same map types, with the same messages, as ButPartner. Past those checks, the
	/// board opens only when m_openFaBao is exactly 1; any other value does nothing and shows no
	/// message.
	/// </summary>
	private void ButFaBao()
	{
		if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            ScreenFlowWordMgr.Get().Add(20024);
        }
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			ScreenFlowWordMgr.Get().Add(34042);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
		else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
		else if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_openFaBao == 1)
		{
			FaBaoManager.Get().Show(true);
		}
	}
	
	private void ButTask()
	{
		WindowTaskManager.Get().Show(true);
	}
	
	private void ButChat()
	{
		ChatManager.Get().Show(true);
	}

	private void ButQiCheng()
	{
		RideManager.Get().Show();
	}
	
	private void ButChuBing()
	{
		// Same CanLeaveMap gate as QianDao, checked before any map type.
		if (GameMain.m_sGameMain.m_Me.CanLeaveMap() == false)
		{
			ScreenFlowWordMgr.Get().Add(10077);
			return;
		}
		// Plot, dan-house and teamwork maps share one confirmation popup that uses the left notice
		// 10270.
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
			GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(Exits);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
            deploy.m_sLeftNotice = GameUI.Get().GetDicText(10270);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
		{
			// Home jumps straight to scene 8100 with false as the second argument. Exits passes
			// true for the same scene.
			GameMain.m_sGameMain.RequestChangeScene(8100, false);
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			// Hell, sky and guard war build identical popups apart from the center-notice text
			// (12542, 12540, 12626). Any edit to the buttons or callbacks has to be made in all
			// three.
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(Exits);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(12542);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(Exits);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(12540);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(Exits);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(12626);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else
		{
			// Any other map leaves at once through Exits, without a popup.
			Exits(true);
		}
	}
	
	private void Exits(bool s)
	{
		// Checks CanLeaveMap again, because this also runs as a popup callback that may fire after
		// the player's state has changed since the button was pressed.
		if (GameMain.m_sGameMain.m_Me.CanLeaveMap() == false)
		{
			ScreenFlowWordMgr.Get().Add(10077);
			return;
		}
		GameMain.m_sGameMain.RequestChangeScene(8100, true);
		
		// The popup is hidden only if its board exists. This covers the direct call from
		// ButChuBing, where no popup was shown.
		if (Popbox2Manager.Get().m_broad != null)
		{
			Popbox2Manager.Get().Show(false);
		}
	}
	
	/// <summary>
	/// Static, so it can be the first-button callback for popups built in both static and instance
	/// handlers. It ignores its bool and only hides the popup.
	/// </summary>
	private static void CancelExit(bool fa)
	{
		Popbox2Manager.Get().Show(false);
	}
	
	private void ButGuaQi()
	{
		// 轮回石炼处理
		if (LunHuiShiLianPrepareManager.Get().m_isOpen) { ScreenFlowWordMgr.Get().Add(10575); }		// 您现在处在轮回石炼准备区域，无法挂起自动战斗
		else
		{		
			// The state is toggled first, and m_bGuaji is read afterwards, so StopMoving runs only
			// when this click switched auto-fight off.
			GuajiManager.Get().ChangeGuajiStata();
			if (false == GuajiManager.Get().m_bGuaji)
			{
				GameMain.m_sGameMain.m_Me.StopMoving();
			}
			// The task id is cleared on every toggle, whether auto-fight was turned on or off.
			WindowTaskManager.Get().m_guajiTaskId = 0;
		}
	}
	
	/// <summary>
	/// Static, so the popup callbacks it wires up must also be static; this is why GoToXiulianchang
	/// and CancelExit are static.
	/// </summary>
	public static void ButXiuLianChang()
	{
		if (GameMain.m_sGameMain.m_Me.CanLeaveMap() == false)
		{
			ScreenFlowWordMgr.Get().Add(10077);
			return;
		}
		// Plot and dan-house maps need confirmation, using the left notice 10270. The blocked maps
		// below each show their own message, and the home map opens the furnace board instead of
		// travelling.
		if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT ||
			GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{
			Deploy deploy = new Deploy();
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_Function1 = new Func1(CancelExit);
			deploy.m_Function2 = new Func2(GoToXiulianchang);
			deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
			deploy.m_sLeftNotice = GameUI.Get().GetDicText(10270);
			Popbox2Manager.Get().Show(deploy, true);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			ScreenFlowWordMgr.Get().Add(34042);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_MYHOME)
		{
			// in the own training ground: its pill furnace (the furnace messages carry the ground's owner)
			BagualuManager.Get().Show();
		}else
		{
			GoToXiulianchang(true);
		}
	}
	
	/// <summary>
	/// Unlike GoToQianDao, which creates a GoAndTalk toward 9001, this sends a plain scene-change
	/// message for scene 9001. The bool is ignored.
	/// </summary>
	private static void GoToXiulianchang(bool s)
	{
		SendChangeSceneMsg send = new SendChangeSceneMsg();
		send.m_SceneID = 9001;
		send.Send();
	}
	private void ButSound()
	{
	}
	
	private void ButShadow()
	{
	}
	
	private void ButMap()
	{
		// Only the share map type, read from m_CurMapType, opens the map board. Every other map
		// shows a message, and anything not listed falls through to 12539.
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
		{
			MapManager.Get().Show(true);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
		}
        else if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(12539);
        }
	}
	
	private void ButSearch()
	{
		// 只是留下这个UI
        NewComerHelperManager.Get().Show(true);
	}
	
	private void ButShowOthers()
	{
	}
	
	private void ButChang()
	{
	}

    // 自动战斗
    private void AutoBattle()
    {
        // AutoBattle, FollowBattle and QunOu send the same message type and differ only in
        // m_byTactic: 2, 1 and 3 respectively.
        SendChangeBattleTacticMsg send = new SendChangeBattleTacticMsg();
        send.m_byTactic = 2;
        send.Send();
    }

    // 跟随战斗
    private void FollowBattle()
    {
        SendChangeBattleTacticMsg send = new SendChangeBattleTacticMsg();
        send.m_byTactic = 1;
        send.Send();
    }

    // 群凑
    private void QunOu()
    {
        SendChangeBattleTacticMsg send = new SendChangeBattleTacticMsg();
        send.m_byTactic = 3;
        send.Send();
    }

    // VIPANDLEICHONG 请求
    private void ButShouChong()
    {
        // Closes the first-charge animation when the board exists, then opens the VIP board on its
        // LEICHONG tab.
        if (MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.CloseShouchongAnimation();
        }
        VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.LEICHONG);
    }

    //点击普通活动的八荒按钮
    private void ButBati()
    {
        // The cost is read from the globalconf table, key "heavenPalaceBatiCost", column "Value".
        // Convert.ToInt32 throws on non-numeric text and gives 0 for null. The value is formatted
        // into dictionary text 12566 for the popup.
        int batiPrice = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("heavenPalaceBatiCost", "Value"));
        Deploy tempDeploy = new Deploy();
        tempDeploy.m_bIsFoibidOtherOperate = true;
        tempDeploy.m_sLeftNotice = string.Format(GameUI.Get().GetDicText(12566),batiPrice);
        tempDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        tempDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        tempDeploy.m_sButText2 = GameUI.Get().GetDicText(25017);
        // Only the second button has a callback, so confirming runs BatiFinish. The first button
        // has no callback set here.
        tempDeploy.m_Function2 = BatiFinish;
        Popbox2Manager.Get().Show(tempDeploy, true);
    }

    //确认花费钻石进行八荒历练

    private void BatiFinish(bool b = false)
    {
		// Reads the cost again at confirm time rather than using the value shown in the popup. For
		// example, with a cost of 50, holding 49 yuanbao shows the shortage message, while holding
		// 50 sends the request.
		int yuanbaos = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("heavenPalaceBatiCost", "Value"));
        bool isHaveMoney = GameMain.m_sGameMain.m_Me.GetYuanBao() >= yuanbaos ? true : false;
        if (isHaveMoney == false)
        {
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else
        {
            SeReAddBatiBuff lSeReAddBatiBuff = new SeReAddBatiBuff();  //请求花费钻石进行八荒历练
            lSeReAddBatiBuff.Send();
        }
    }

    private void ButHell()
    {
        // Same blocked list as ButWelkin, and the first test reads GetMapType() while the rest
        // read m_CurMapType.
        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY || 
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            ScreenFlowWordMgr.Get().Add(34039);
        }
        else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
        else
        {
			// The open tag must be set before Show so the board opens on the hell tab. The click
			// flag and SetHell come after the board is shown.
			GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_HELL;
			GodRegionManager.Get().Show(true);
			
			HellHuoDongManager.Get().m_IsClick = true;
			MainManager.Get().SetHell();
		}
    }

    private void GoToHellNpc(bool b = false)
    {
        // Starts from the main town id and returns when that id is 1001. Three scene ids override
        // it with the current scene. For example, with main town 1002 and current scene 1003, the
        // target becomes 1003; with main town 1001 it returns before that check.
        int npcId = MapManager.Get().GetMainTownID();
        // 在蓬莱不处理
        if (npcId == 1001) { return; }
        // 在郝连地图，广寒城，家园野外时，使用当前地图调用此活动
        if (GameMain.m_sGameMain.m_CurSceneID == 1101 || GameMain.m_sGameMain.m_CurSceneID == 1003 || GameMain.m_sGameMain.m_CurSceneID == 1201)
        {
            npcId = GameMain.m_sGameMain.m_CurSceneID;
        }
        new GoAndTalk(npcId, (int)NPCSPECIALDATA.GODREGION_HELL);
    }

    private void ButWelkin()
    {
        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            ScreenFlowWordMgr.Get().Add(34039);
        }
        else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
        {
            ScreenFlowWordMgr.Get().Add(26053);
        }
        else
        {
            // Both tags are set before Show so the board opens on the sky tab and its cover view.
            SkyActivityCoverManager.Get().m_tag = SkyActivityTag.COVER;
			GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_SKY;
			GodRegionManager.Get().Show(true);
			
			// The click flag is set only when the cover data's m_timetype is 1.
			if (SkyActivityCoverManager.Get().m_Data.m_timetype == 1)
			{
				MainManager.Get().b_skyClick = true;
			}
		}
    }

    private void GoToSkyNpc(bool b = false)
    {
		// The flag and SetSky run before the 1001 early return, so they take effect even when no
		// GoAndTalk is created. The town and scene rules are the same as in GoToHellNpc.
		if (SkyActivityCoverManager.Get().m_Data.m_timetype == 1)
		{
			MainManager.Get().b_skyClick = true;
		}
		
		MainManager.Get().SetSky();
		int npcId = MapManager.Get().GetMainTownID();
		if( npcId == 1001 ){return;}
		if( GameMain.m_sGameMain.m_CurSceneID == 1101||GameMain.m_sGameMain.m_CurSceneID == 1003 || GameMain.m_sGameMain.m_CurSceneID == 1201)
		{
			npcId = GameMain.m_sGameMain.m_CurSceneID;
		}
		new GoAndTalk(npcId,(int)NPCSPECIALDATA.GODREGION_SKY);
    }

    private void ButShou()
    {
        // The plot map confirms with left notice 10270, while hell and sky confirm with center
        // notice 12542. On the dan-house map nothing happens; any other map goes to the NPC at
        // once.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT)
        {
            Deploy deploy = new Deploy();
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_Function1 = new Func1(CancelExit);
            deploy.m_Function2 = new Func2(GoToDanNpc);
            deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016); //取消
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078); //确认
            deploy.m_sLeftNotice = GameUI.Get().GetDicText(10270);
            Popbox2Manager.Get().Show(deploy, true);
        }
        else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                 GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            Deploy deploy = new Deploy();
            deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            deploy.m_Function1 = new Func1(CancelExit);
            deploy.m_Function2 = new Func2(GoToDanNpc);
            deploy.m_iButtonWordCnt = 2;
            deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
            deploy.m_sButText2 = GameUI.Get().GetDicText(10078);
            deploy.m_sCenterNotice = GameUI.Get().GetDicText(12542);
            Popbox2Manager.Get().Show(deploy, true);
        }
        else if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            GoToDanNpc();
        }
	}

    /// <summary>
    /// The default parameter lets ButShou call this with no argument while it still fits the
    /// popup's Func2 callback.
    /// </summary>
    private void GoToDanNpc(bool b = false)
    {
        new GoAndTalk(9001, (int)NPCSPECIALDATA.GOTOMAGICHOUSE);
    }
    // 打开轮回试练界面
    private void ButLun(int index)
    {
        // The invite is shown first, then the main manager updates its trial buttons.
        LunHuiShiLianInviteManager.Get().ShowInvite(index);
        MainManager.Get().SetLunButs();
    }

    // 打开好友界面
    private void ButYou()
    {
        // The friend button's object is hidden right away, while the friend UI is opened through
        // TickLoadFriend, which is passed to LoadCommond.
        new LoadCommond(TickLoadFriend);
        MainManager.Get().m_Broad.m_goYou.SetActiveRecursively(false);
	}

    /// <summary>
    /// Returns false until FriendManager has a board, opening the manager on any such call where it
    /// is not already open. Once the board exists, it opens the request UI and returns true.
    /// </summary>
    private bool TickLoadFriend()
    {
        if (FriendManager.Get().frdBroad != null)
        {
            FriendManager.Get().frdBroad.OpenRequestUI();

            return true;
        }
        else
        {
            if (!FriendManager.Get().m_isOpen)
            {
                FriendManager.Get().Show(true);
            }
            return false;
        }
    }
}
