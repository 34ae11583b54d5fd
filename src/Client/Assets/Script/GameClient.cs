/*
 * Boots the client through a chain of config downloads and then drives the game every frame. Start
 * requests the local config; Update polls it, fills LoginData from it and requests the remote
 * client config, whose URL is built from those values. When the client config arrives, Update
 * stores server addresses and UI switches, requests the universal config, creates the GameMain and
 * sets up push. Each loader field is non-null only while its request is pending, so each Update
 * block runs once per request. Once GameMain exists, Update ticks it every frame.
 */
using UnityEngine;
using System;
using System.Text;
using System.Diagnostics;
public class GameClient : MonoBehaviour
{
    /// <summary>
    /// The single GameMain, created in LanchGame. Update ticks it only when it is non-null, so no
    /// game logic runs until the client config has arrived.
    /// </summary>
    public static GameMain m_Game = null;
    public GameObject m_UIRoot = null;
    string[] temp = null;
    float f = 0.0f;
    int count1 = 0;
    int count2 = 0;
    /// <summary>
    /// Update disposes and nulls each loader once it has been handled, which keeps its block from
    /// running a second time.
    /// </summary>
    WWW m_localcfgLoader = null;
    WWW m_clientcfgLoader = null;
    WWW m_universalcfgLoader = null;
    /// <summary>
    /// Seconds since the current client config request was made. It is reset in Start and on each
    /// timeout.
    /// </summary>
    float deltatime = 0.0f;
    /// <summary>
    /// Count of client config timeouts so far, shown in the Android loading message.
    /// </summary>
    int retryCount = 0;

    GUIStyle gs = new GUIStyle();
    Table m_localcfgtable = new Table();
    Table m_clientcfgtable = new Table();
    Table m_universalcfgtable = new Table();
    public static string s = string.Empty;
    void Awake()
    {
        gs.normal.textColor = Color.red;
        gs.fontSize = 60;
        gs.alignment = TextAnchor.UpperLeft;
        // Keeps this object, and with it the Update that ticks the game, alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.targetFrameRate = 30;
        }

        // Saved for QuitGame, which ends this process by its id.
        m_GameProcessId = Process.GetCurrentProcess().Id;
    }

	// Use this for initialization
	void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameUI.Get().SetUIRoot(m_UIRoot);
        ResourceUpdateBoardManager.SetClientVersion(0.0f);
        GameUI.Get().ShowIndicator(true);
        if (Application.platform == RuntimePlatform.Android)
        {
            MemoryUtil.showLoading(string.Empty, "加载中...", false);
        }
        // Restarts the timeout clock before the request chain begins.
        deltatime = 0;
        LoadLocalCfg();
	}
    void LoadLocalCfg()
    {
        string url = Util.GetStreamingDataPath() + "localcfg.txt";
        if (Application.platform == RuntimePlatform.Android)
        {
            m_localcfgLoader = new WWW(url);
        }
        else
        {
            m_localcfgLoader = new WWW("file://" + url);
        }
    }

    void LoadClientCfg()
    {
        string url = string.Empty;
        // Uses values read from localcfg, so this may only run after they are set. With version
        // "1.2.3" the dots are stripped and clientcfg_123.txt is requested from the
        // GameData/<segpath> folder on the config host.
        url = "http://" + LoginData.clientcfgip + "/GameData/" + LoginData.clientcfgsegpath + "/clientcfg_" + LoginData.clientVersionString.Replace(".", string.Empty) + ".txt";
        m_clientcfgLoader = new WWW(url);
    }
    void LoadUniversalCfg()
    {
        m_universalcfgLoader = new WWW(LoginData.universalcfgurl);

    }
    // Update is called once per frame
    void Update()
    {
        if (m_Game != null)
        {
            m_Game.Tick();
        }

        // A failed local read drops the loader. The success block below is then skipped, and no
        // client config is ever requested.
        if (m_localcfgLoader != null && m_localcfgLoader.error != null)
        {
            m_localcfgLoader.Dispose();
            m_localcfgLoader = null;
        }

        if (m_localcfgLoader != null && m_localcfgLoader.isDone
            && m_localcfgLoader.text != null && m_localcfgLoader.text != string.Empty)
        {
            m_localcfgtable.m_File = TableManager.ReadFile(m_localcfgLoader.text);
            // The version, segment path and config host read in this block feed the URL in
            // LoadClientCfg. That is why the call comes at the very end of the block.
            LoginData.clientVersionString = m_localcfgtable.GetIniData("version", "string");
            LoginData.clientResVersion = UnityEngine.PlayerPrefs.GetString("clientResVersion", string.Empty);
            // FirstTime defaults to 1, so m_firstLogin is true only on the first launch. The key
            // is then written as 0 for every later launch.
            LoginData.m_firstLogin = UnityEngine.PlayerPrefs.GetInt("FirstTime", 1) == 1;
            UnityEngine.PlayerPrefs.SetInt("FirstTime", 0);
            // A resource version already saved in PlayerPrefs wins. The localcfg value is used,
            // and saved, only when none is stored.
            if (LoginData.clientResVersion == string.Empty)
            {
                LoginData.clientResVersion = m_localcfgtable.GetIniData("resversion", "string");
                UnityEngine.PlayerPrefs.SetString("clientResVersion", LoginData.clientResVersion);
            }
            LoginData.m_updateChannel = m_localcfgtable.GetIniData("current_channel", "channeltype");
            LoginData.clientcfgsegpath = m_localcfgtable.GetIniData("clientcfgsegpath", "string");
            // This player's own settings: where the config server is, and the login channel; absent, the defaults stay.
            string cfgip = m_localcfgtable.GetIniData("clientcfgip", "string");
            // A value of "0" or an empty value keeps the current address.
            if (cfgip != "0" && cfgip != string.Empty)
            {
                LoginData.clientcfgip = cfgip;
            }
            string loginType = m_localcfgtable.GetIniData("logintype", "string");
            if (loginType != "0" && loginType != string.Empty)
            {
                // Enum.Parse accepts a member name or a number, and throws for text that matches
                // neither.
                LoginData.m_LoginType = (Login_Type)Enum.Parse(typeof(Login_Type), loginType);
            }
            Table.SetTableName();
            // clear
            m_localcfgLoader.Dispose();
            m_localcfgLoader = null;
            LoadClientCfg();
        }
        // Runs every frame while the client config request is pending. If 3 seconds pass before
        // the block below consumes it, the request is disposed and made again, and the clock
        // restarts.
        if (m_clientcfgLoader != null)
        {
            deltatime += UnityEngine.Time.deltaTime;
            if (deltatime >= 3.0f)
            {

                m_clientcfgLoader.Dispose();
                m_clientcfgLoader = null;
                deltatime = 0;
                LoadClientCfg();

                retryCount++;
                if (Application.platform == RuntimePlatform.Android)
                {
                    MemoryUtil.setLoadingMessage("下载配置文件超时,自动重试中(" + retryCount + ")...");
                }
            }
        }

        // Unlike the local config block, this one also requires error to be null. A request that
        // failed stays pending until the timeout above replaces it.
        if (m_clientcfgLoader != null && m_clientcfgLoader.isDone && m_clientcfgLoader.error == null
            && m_clientcfgLoader.text != null && m_clientcfgLoader.text != string.Empty)
        {
            m_clientcfgtable.m_File = TableManager.ReadFile(m_clientcfgLoader.text);
            LoginData.billingip = m_clientcfgtable.GetIniData("billingip", "string");
            LoginData.billingport = m_clientcfgtable.GetIniData("billingport", "string");
            LoginData.tableupdateurl = m_clientcfgtable.GetIniData("tableupdateurl", "string");
            LoginData.resupdateurl = m_clientcfgtable.GetIniData("resupdateurl", "string");
            LoginData.largeresupdateurl = m_clientcfgtable.GetIniData("largeresupdateurl", "string");
            LoginData.modelupdateurl = m_clientcfgtable.GetIniData("modelupdateurl", "string");
            // Fills the XXXXX placeholder with the segment path and the version without dots. For
            // example, segpath "s1" with version "1.2.3" gives "s1/123".
            LoginData.modelupdateurl = LoginData.modelupdateurl.Replace("XXXXX", LoginData.clientcfgsegpath + "/" + LoginData.clientVersionString.Replace(".", string.Empty));
            LoginData.universalcfgurl = m_clientcfgtable.GetIniData("universalcfgurl", "string");
            LoginData.remoteResVersion = m_clientcfgtable.GetIniData("resversion", "string");

            // Each switch is on only when its value is exactly "1". Any other value, including an
            // absent one, turns it off.
            UISwitch.m_vipSwitch = m_clientcfgtable.GetIniData("uiswitch", "vipandleichong") == "1" ? true : false;
            UISwitch.m_haoliSwitch = m_clientcfgtable.GetIniData("uiswitch", "haolisongbuting") == "1" ? true : false;
            UISwitch.m_newcomeropenvipSwith = m_clientcfgtable.GetIniData("uiswitch", "newcomeropenvip") == "1" ? true : false;
            UISwitch.m_jihuomaSwitch = m_clientcfgtable.GetIniData("uiswitch", "jihuomaduihuan") == "1" ? true : false;
            UISwitch.m_zipMessage = m_clientcfgtable.GetIniData("uiswitch", "zipmsg") == "1" ? true : false;
            UISwitch.m_checkVersion = m_clientcfgtable.GetIniData("uiswitch", "checkversion") == "1" ? true : false;
            // clear
            m_clientcfgLoader.Dispose();
            m_clientcfgLoader = null;
            // LoadUniversalCfg reads the universalcfgurl set just above, so it must come after the
            // reads.
            LoadUniversalCfg();
            LanchGame();

            //通知推送
            string AndroidapiKey = m_clientcfgtable.GetIniData("androidapikey", "string");

            string AndroidpushHost = m_clientcfgtable.GetIniData("androidpushhost", "string");

            string AndroidpushPort = m_clientcfgtable.GetIniData("androidpushport", "string");

            NotificationPush.ConnectXmppServer(AndroidapiKey, AndroidpushHost, AndroidpushPort);
        }
        // Only requested after the client config. The channel read from localcfg is used as the
        // section name when looking up the update URL.
        if (m_universalcfgLoader != null && m_universalcfgLoader.isDone && m_universalcfgLoader.error == null
            && m_universalcfgLoader.text != null && m_universalcfgLoader.text != string.Empty)
        {
            m_universalcfgtable.m_File = TableManager.ReadFile(m_universalcfgLoader.text);
            LoginData.m_updateUrl = m_universalcfgtable.GetIniData(LoginData.m_updateChannel, "url");
            // clear
            m_universalcfgLoader.Dispose();
            m_universalcfgLoader = null;
        }
    }

    public void RecvInfo(string S)
    {
        // S must hold at least three comma-separated fields: account, then IP, then port. Any
        // extra fields are ignored.
        temp = S.Split(',');
        m_Game.SetAccount(temp[0], temp[1], temp[2]);
    }

    void LanchGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            MemoryUtil.hideLoading();
        }
        // The GameMain constructor also sets GameMain.m_sGameMain, which the rest of the game
        // reads.
        m_Game = new GameMain();
        m_Game.PreInit();
        GameUI.Get().VersionInit();
        //Add some Initialize task into the loadList
        new LoadCommond(new LoadFunc(TickLoad));
        new LoadCommond(new LoadFunc(TickNotification));

    }

    bool TickLoad()
    {
        // Waits for the UI flag, then connects to the billing server named in the client config
        // and sends the device check message.
        if (GameUI.Get().initok1)
        {
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_CHACK_DEVICE_BILLING msg = new SeReNM_CHACK_DEVICE_BILLING();
            msg.Send();
            return true;
        }
        return false;
    }
    void OnApplicationQuit()
    {
        // Shuts down the SDK on quit, for this login type only.
        if (LoginData.m_LoginType == Login_Type.a_s360_)
        {
            QHSDK.exitSDK();
        }
    }

    bool TickNotification()
    {
        // Push notification setup waits until the tables have loaded.
        if (!TableManager.Get().InitOK())
        {
            return false;
        }

        NotificationPush np = new NotificationPush();
        np.Init();
        return true;
    }

    static int m_GameProcessId;

    public static void QuitGame()
    {
        // Finds the process by the id saved in Awake and kills it. This ends it outright rather
        // than through Unity's normal quit path.
        Process p = Process.GetProcessById(m_GameProcessId);
        p.Kill();
    }
}
