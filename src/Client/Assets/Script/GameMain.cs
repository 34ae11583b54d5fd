/*
 * Holds the running game's shared state and drives it each frame. PreInit builds a state machine
 * with five game states and enters the app-run state. Init creates the managers and the player,
 * and Tick runs managers, input, network, state machine and UI in a fixed order. A scene change
 * takes two steps: SetGoToScene stores the target in the m_Next fields and switches to the
 * scene-change state, whose entry copies them into the m_Cur fields through SetEnterScene.
 * RequestChangeScene and SendChangeSenceMsg decide whether, and with which ids, to ask the server
 * for a scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;
public class GameMain {
	public GAME_STATE m_State;		// The current game state
    public StateMachine m_StateMac;
    public int m_CurSceneID;
    public int m_NextSceneID;

    public string m_CurrentSceneName = string.Empty;
    public string m_NextSceneName = string.Empty;
    public string m_CurSceneChineseName = string.Empty;
    public string m_NextSceneChineseName = string.Empty;

    /// <summary>
    /// x holds the scene width and z its height. Only these two are written, in SetGoToScene, and
    /// the default is 64 by 64.
    /// </summary>
    public Vector3 m_SceneSize = new Vector3(64, 0, 64);
    /// <summary>
    /// Start position relative to the scene center; see SetGoToScene for how it is derived.
    /// </summary>
    public Vector3 m_StartPositin = Vector3.zero;
    /// <summary>
    /// Set by each GameMain constructor. GetMe and other static readers go through it, so a
    /// GameMain must exist before they are called.
    /// </summary>
    public static GameMain m_sGameMain = null;
    /// <summary>
    /// Replaced by CreateMe, which destroys the previous player first.
    /// </summary>
    public ObjMe m_Me = null;

    /// <summary>
    /// Maps layer names to Unity layer indexes. It is null until Init runs.
    /// </summary>
    public Dictionary<string, int> m_LayerDic = null;

    /// <summary>
    /// Ground circle under the current target. It is created on the first selection and reused
    /// after that.
    /// </summary>
    public ObjEffect_JiaoDiGuangQuan m_SelectedCircle = null;
    public float m_StartDir;

    public BP_MAP_TYPE m_CurMapType;
    public BP_PVP_TYPE m_CurPVPType;

    public BP_MAP_TYPE m_NextMapType;
    public BP_PVP_TYPE m_NextPVPType;

    public int m_CurReliveTime;
    public int m_NextReliveTime;
    public BP_AREA_TYPE m_CurAreaType;
    public BP_AREA_TYPE m_NextAreaType;

    //When player enter a map, set this flag
    public int m_iCurEnteringMapId;
    
    public int m_iCurLineId;
    public int m_iNextLineId;

    public ObjMonster m_Transport = null;//传送门。
    public GameMain()
    {
        m_sGameMain = this;
    }

    public static ObjMe GetMe()
    {
        return m_sGameMain.m_Me;
    }

    public void PreInit()
    {

        // The initial game state
		m_State = GAME_STATE.GAME_STATE_APPRUN;
        // m_State was set just above so that the ChangeState call at the end of this method enters
        // the app-run state.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        QualitySettings.currentLevel = QualityLevel.Simple;
        QualitySettings.pixelLightCount = 0;
		m_StateMac = new StateMachine();
        GameState gs = new GameState_Run(this);
        m_StateMac.RegState(gs);
        gs = new GameState_Init(this);
        m_StateMac.RegState(gs);
        gs = new GameState_Start(this);
        m_StateMac.RegState(gs);
        gs = new GameState_Change_Scene(this);
        m_StateMac.RegState(gs);
        gs = new GameState_Game(this);
        m_StateMac.RegState(gs);

		// Enters the app-run state, one of the five states registered above.
		m_StateMac.ChangeState((int)m_State);

        // Network message handlers are registered last, after the state machine exists.
        NetMsg.Get().RegMsg();

    }

    public static bool ms_isShowLogin = true;
    public void Init()
    {
        /*
         * Create some manager object here.
         * */
        EEngine.Get().Init();
        CommondManager.Get().Init();
        TimerManager.Get().Init();
        ObjManager.Get().Init();
        PriorityManager.Get().Init();
        CDManager.Get().Init();
        ResManager.Get().Init();
        ObjEffect.RegObjEffect();

        // Add this before the first scene, wont be affered in game.
        m_LayerDic = new Dictionary<string, int>();
        // Layers 8, 9 and 10 are looked up by name through this table. Dictionary.Add would throw
        // on a repeated name.
        m_LayerDic.Add("ProjectEffect", 8);
        m_LayerDic.Add("Ground", 9);
        m_LayerDic.Add("Player", 10);

        // Create Me;
        CreateMe();
    }
    
    public void ConnectServer(string ip,string port)
    {
        Net.Get().ConnectServer(ip, port, CONNECT_TYPE.GAMESERVER);
    }
    public void GetAccount()
    {
        // ms_isShowLogin starts as true, and in that case no account is requested. Otherwise
        // Application.ExternalCall invokes GetInfo in the hosting page.
        if (ms_isShowLogin)
            return;
        //默认写死一个外面手机传进去的账号，是域名+UID
        Application.ExternalCall("GetInfo");
    }
    public BP_MAP_TYPE GetMapType()
    {
        return m_CurMapType;
    }
    public void SetAccount(string Ac,string Ip,string Port)
    {
        // Connects to the given game server first, then sends the login message with the account
        // and a fixed password value.
        ConnectServer(Ip, Port);
        LoginMsg lp = new LoginMsg();
        lp.account = Ac;
        lp.pwd = "1";
        lp.Send();
    }

    public void Tick()
    {
		// The command MUST execute first. 
        CommondManager.Get().Tick();
        // Commands and timers run before input. The network runs before the state machine, so
        // state logic sees this frame's network results, and the UI updates after the state
        // machine.
        TimerManager.Get().Tick();

		// Tick the game input, based on current executed command
    	GameInput.Get().Tick();

		// GuaJiManager
        GuajiManager.Get().Tick();

		// Net event
        Net.Get().Tick();

		// The main logic tick
        m_StateMac.Run();

        EEngine.Get().Tick();

		// UI machine
        GameUI.Get().Update();

		// CDManager
        CDManager.Get().Tick();

        DragWinManager.Get().Tick();
    }

    public void FixedTick()
    {
    }

    //Render UI's model
    public void UIRender()
    {
        
    }

    /// <summary>
    /// Stores the target scene in the m_Next fields and enters the scene-change state, which reads
    /// them. The start position is shifted by half the scene size, making it relative to the scene
    /// center: with width 64 and pos.x 40, m_StartPositin.x is 40 - 32 = 8. Scene size, start
    /// position and direction are written directly, not as next values.
    /// </summary>
    public void SetGoToScene(int sceneID, string name, string chineseName, Vector3 pos, float angle, int mapType, int pvpType, int reliveTime, int width, int height, int areaType, int lineId)
    {
        m_NextSceneName = name;
        m_NextSceneChineseName = chineseName;
        m_NextSceneID = sceneID;
        m_NextMapType = (BP_MAP_TYPE)mapType;
        m_NextPVPType = (BP_PVP_TYPE)pvpType;
        m_NextReliveTime = reliveTime;
        m_iNextLineId = lineId;
        m_NextAreaType = (BP_AREA_TYPE)areaType;
        m_SceneSize.x = width;
        m_SceneSize.z = height;
        m_StartPositin.x = pos.x - 0.5f * m_SceneSize.x;
        m_StartPositin.z = pos.z - 0.5f * m_SceneSize.z;
        m_StartDir = angle;
        // Must follow the assignments above. Entering the scene-change state immediately places
        // the player at m_StartPositin and applies m_StartDir.
        ChangeState(GAME_STATE.GAME_STATE_CSCENE);
        // Once DownloadComplete is 1 in PlayerPrefs, the download-finished message is sent on
        // every scene change.
        if (PlayerPrefs.GetInt("DownloadComplete", 0) == 1)
        {
            SendNM_DOWNLOAD_APP_FINISH msgInstrumentData = new SendNM_DOWNLOAD_APP_FINISH();
            msgInstrumentData.Send();
        }
    }

    // the arrive callbacks (ObjMonster.OnArriveFunc) take the scene id alone
    public void RequestChangeScene(int id)
    {
        RequestChangeScene(id, true);
    }

    /// <summary>
    /// Remembers the last requested scene so that Exits, which receives no id, can send it after
    /// the player confirms.
    /// </summary>
    int id = 0;
    /// <summary>
    /// The player is stopped even when the request is then refused. The checks run in order: fight
    /// check (skipped when judgefight is false), same-scene check, then either the home-map
    /// confirmation or a direct send.
    /// </summary>
    public void RequestChangeScene(int id, bool judgefight = true)
    {
        this.id = id;
        m_Me.StopMoving();
        if (judgefight)
        {
            if (!m_Me.CanLeaveMap())//我方战斗中
            {
                ScreenFlowWordMgr.Get().Add(10077);//战斗中无法离开
                return;
            }
        }
        if (id == m_sGameMain.m_CurSceneID)
            return;
        // Leaving the home map asks for confirmation first. The confirm button calls Exits, which
        // sends the stored id; the other button just closes the popup.
        if (m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            Deploy signOutMessage = new Deploy();
            signOutMessage.m_bIsFoibidOtherOperate = true;
            signOutMessage.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            signOutMessage.m_Function1 = CancelExit;
            signOutMessage.m_Function2 = Exits;
            signOutMessage.m_iButtonWordCnt = 2;
            signOutMessage.m_sButText1 = GameUI.Get().GetDicText(25016);
            signOutMessage.m_sButText2 = GameUI.Get().GetDicText(10078);
            signOutMessage.m_sLeftNotice = GameUI.Get().GetDicText(10510);
            Popbox2Manager.Get().Show(signOutMessage, true);
        }
        else
        {
            SendChangeSenceMsg(id);
        }
    }
    /// <summary>
    /// 关闭某些设置
    /// </summary>
    public void ChangeSystemSettings()
    {
        //判断其中有一个系统显示开着就弹窗
        if (SystemSettingBoardManager.playSceneEffect || SystemSettingBoardManager.playAttackEffect || !SystemSettingBoardManager.hideOther)
        {
            // Confirming runs CloseSystemEffects; the other button only closes the popup.
            Deploy signOutMessage = new Deploy();
            signOutMessage.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            signOutMessage.m_Function1 = CancelExit;
            signOutMessage.m_Function2 = CloseSystemEffects;
            signOutMessage.m_iButtonWordCnt = 2;
            signOutMessage.m_sButText1 = GameUI.Get().GetDicText(25016);
            signOutMessage.m_sButText2 = GameUI.Get().GetDicText(25017);
            signOutMessage.m_sLeftNotice = GameUI.Get().GetDicText(10490);
            Popbox2Manager.Get().Show(signOutMessage, true);
        }
    }

    /// <summary>
    /// Scene ids whose data ships with the client. Any other id requires the level download before
    /// it can be entered.
    /// </summary>
    int[] packedLevelId = { 1001, 9101, 9102, 1003, 9204, 9206, 9205, 9105, 9106, 9107, 9108, 9210, 9112, 9111, 9115, 9113, 9114, 9109, 9110, 9003, 9001, 9005, 9006, 9007, 8088, 8090, 8100 };

    /// <summary>
    /// check whether the level is in package
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool isPackedLevel(int id)
    {
        // Linear search that returns true on the first matching id.
        for (int i = 0; i < packedLevelId.Length; i++)
        {
            if (id == packedLevelId[i])
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 发送换场景消息
    /// </summary>
    /// <param name="id"></param>
    public void SendChangeSenceMsg(int id)
    {
        // check whether it is a new level
        if (!isPackedLevel(id) && PlayerPrefs.GetInt("DownloadComplete", 0) == 0)
        {
            DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
            DownloadGameLevelDataBoardManager.Get().Show(true);
            return;
        }

        SendChangeSceneMsg msgChangeScene = new SendChangeSceneMsg();
        if (id < 8100)
        {
            msgChangeScene.m_SceneID = 8100;
            msgChangeScene.m_InstanceID = id;
            msgChangeScene.Send();
        }
        else if (id == 8100)
        {
            msgChangeScene.m_SceneID = 0;
            msgChangeScene.m_InstanceID = 0;
            msgChangeScene.Send();
        }
        else if (id == 9001)
        {
            msgChangeScene.m_SceneID = id;
            msgChangeScene.m_InstanceID = 0;
            msgChangeScene.Send();
        }
        else if (id > 9001 && id < 9100)
        {
            msgChangeScene.m_SceneID = id;
            msgChangeScene.m_InstanceID = 0;
            msgChangeScene.Send();
        }
        else if (id > 9100)
        {
            msgChangeScene.m_SceneID = id;
            msgChangeScene.m_InstanceID = 0;
            msgChangeScene.Send();
        }
    }
    void Exits(bool s)
    {
        // Confirm callback of the home-map popup. The flag is ignored, and the id stored by
        // RequestChangeScene is sent.
        SendChangeSenceMsg(id);
    }
    void CancelExit(bool fla)
    {
        // Cancel callback shared by both popups; the flag is ignored.
        Popbox2Manager.Get().Show(false);
    }
    /// <summary>
    /// 关闭所有开着的系统设置
    /// </summary>
    /// <param name="s"></param>
    void CloseSystemEffects(bool s)
    {
        SystemSettingBoardManager.Get().sceneEffect(false);
        SystemSettingBoardManager.Get().attackEffect(false);
        // hideOtherPlayer is called only while other players are currently shown.
        if (!SystemSettingBoardManager.hideOther)
        {
            SystemSettingBoardManager.Get().hideOtherPlayer(null);
        }
        //更新一下界面
        if (SystemSettingBoardManager.Get().m_Board != null && SystemSettingBoardManager.Get().m_Board.gameObject.active)
        {
            // The settings board is rebuilt only if it exists and is open.
            SystemSettingBoardManager.Get().initBoard(true);
        }
    }

    public void TaskChangeScene(int taskId)
    {
        // A task without a track section has no map effect.
        TaskTrackSection section = ZhuizongManager.Get().GetTaskTrackSection(taskId);
        if (section != null)
            MapManager.Get().TaskMapEffect(section);
    }

    public void QueryValidMap(int areaType)
    {
        int temp = areaType;
        QueryValidMapListMsg msg = new QueryValidMapListMsg();
        msg.m_AreaType = temp;
        msg.Send();
    }
    /// <summary>
    /// Clears the leaving scene's objects, input, pending path-finding and damage-display commands,
    /// and resets the player's per-scene links. Clearing m_bOnGround makes LoadSceneOK wait in the
    /// next scene until the player is back on the ground.
    /// </summary>
    public void LeaveScene()
    {
        // Clear input cammand
        GameInput.Get().Clear();
        // Clear Obj
        ObjManager.Get().Clear();
        // Clear calculate commond
        CommondManager.Get().Clear(COMMOND_TYPE.PATH_FIND);
        CommondManager.Get().Clear(COMMOND_TYPE.DAMAGE_DISPLAY);
        // change state to IDLE
        m_Me.StopToIdle();
        GameUI.Get().OnLeaveScene();
        m_Transport = null;
        if (m_Me.m_DrawObj != null)
            m_Me.m_DrawObj.m_bOnGround = false;
        m_Me.m_FenShen = null;
        m_Me.m_Target = null;
    }

    public void SetEnterScene()
    {
        // Runs before m_CurMapType is overwritten, so it tests the map being left.
        if (m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            AthleticsHonourManager.Get().m_IsShowScene = true;
        }
        m_CurrentSceneName = m_NextSceneName;
        m_CurSceneChineseName = m_NextSceneChineseName;
        m_CurSceneID = m_NextSceneID;
        m_CurMapType = m_NextMapType;
        m_CurPVPType = m_NextPVPType;
        m_CurReliveTime = m_NextReliveTime;
        m_CurAreaType = m_NextAreaType;
        m_iCurLineId = m_iNextLineId;
        // The engine scene learns the new name only after every m_Cur field has been updated.
        EEngine.Get().GetScene().SetEnterScene(m_CurrentSceneName);

    }
    public bool LoadSceneOK()
    {
        // When the scene id is 0, or the player or its draw object is missing, the ground wait is
        // skipped. Otherwise loading counts as unfinished until the draw object is on the ground,
        // and after that the engine scene decides.
        if (m_CurSceneID != 0 && m_Me != null && m_Me.m_DrawObj != null && !m_Me.m_DrawObj.m_bOnGround)
        {
            return false;
        }
        return EEngine.Get().GetScene().LoadOK();
    }
    public float LoadPercent()
    {
        return EEngine.Get().GetScene().m_Map.LoadPercent();
    }

    public void CreateMe()
    {
        if (m_Me != null)
        {
            // The old player is destroyed before its replacement is made.
            m_Me.Destroy();
        }
        m_Me = new ObjMe();
        m_Me.Init();
    }
    
    public void CreateSelectedCircle(MyObj obj)
    {
        // The first call creates the circle for obj. Later calls with a living obj move the circle
        // there and remove the target mark from the previous owner's billboard. A null or dead obj
        // leaves the circle where it is. The billboard access reads obj as an ObjMonster.
        if (m_SelectedCircle == null)
        {
            m_SelectedCircle = new ObjEffect_JiaoDiGuangQuan(obj);
            if ((obj as ObjMonster).m_BillBorad != null)
            {
                (obj as ObjMonster).m_BillBorad.target = true;
            }
        }
        else if (obj != null && !obj.IsDead())
        {
            if (m_SelectedCircle.m_FireObj != null && m_SelectedCircle.m_FireObj != obj && (m_SelectedCircle.m_FireObj as ObjMonster).m_BillBorad != null)
            {
                (m_SelectedCircle.m_FireObj as ObjMonster).m_BillBorad.target = false;
            }
            m_SelectedCircle.ChangeOwner(obj);
            if ((obj as ObjMonster).m_BillBorad != null)
            {
                (obj as ObjMonster).m_BillBorad.target = true;
            }
        }
        // The player's target is set to obj in every case, even when it is null or dead.
        m_sGameMain.m_Me.m_Target = obj;
    }

    public void ChangeState(GAME_STATE state)
    {
        m_StateMac.ChangeState((int)state);
    }

    public int GetGameState()
    {
        // Returns the id of the state the machine is currently in.
        return m_StateMac.m_CurrentState.GetState();
    }
}
