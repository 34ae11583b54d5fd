/*
 * Sends the client type and version as billing message 1, then handles the reply. The reply closes
 * the connection and compares the client version with the server's. If version checking is not
 * forced and the client is new enough, the UI is pre-initialised and the login for the configured
 * third-party platform starts. Otherwise commands are loaded, and once GameUI is ready an update
 * popup appears that opens the update URL and quits. It also holds the static JSON fragment
 * helpers that the other billing messages use to build their bodies.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 连接票据服务器
/// </summary> 
public class SeReNM_CONNECT_BILLING : NetMsg
{
    //** Constructor
    public SeReNM_CONNECT_BILLING()
    {
        //Set Message Len
        m_MsgLen = 0;
        _msg_id = ((byte)1).ToString();

        client_type = ((byte)0).ToString();
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_CONNECT_BILLING();
    }

    public string client_type = "0";

    public string version = "0";

    //发送端组合信息
    public override byte[] FomatMsg()
    {
        BeginFormat();

        string sDesc = string.Empty;
        sDesc += AddValueToJson("_msg_id", _msg_id, false);
        sDesc += AddValueToJson("client_type", client_type, false);
        sDesc += AddValueToJson("version", LoginData.clientVersionString, false);
        sDesc = JsonForIOS.GetJsonData(sDesc);
        FormatString(sDesc);

        return EndFormat();
    }
    //接收端组合信息
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        // The billing connection is closed as soon as the reply arrives, before any branch runs.
        Net.Get().DisConect();
        string sRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);

        string login_code = JsonForIOS.GetValue(sRecv, "login_code");
        _msg_id = JsonForIOS.GetValue(sRecv, "_msg_id");
        // The "version" field is itself quoted text, which getServerVersion cuts apart to get the
        // server version string.
        version = JsonForIOS.GetValue(sRecv, "version");

        // Login continues only when UISwitch.m_checkVersion is false and versionCmp accepts the
        // client. If the flag is set or the version is older, the update path runs instead.
        if (!UISwitch.m_checkVersion && versionCmp(LoginData.clientVersionString, getServerVersion(version)))
        {
            #region
            GameUI.Get().PreInit();
            ThirdPlatformLogin();
            #endregion
        }
        else
        {
            #region
            CommondManager.Get().Init();

            // TickLoad is handed to LoadCommond so the update popup waits until GameUI reports
            // initok1.
            new LoadCommond(TickLoad);
            #endregion
        }

        GameUI.Get().ShowIndicator(false);

        NetMsg.EndUnFormat();
    }

    bool TickLoad()
    {
        #region
        // Returns false while GameUI is not ready. Once it is ready, it shows the popup and
        // returns true.
        if (GameUI.Get().initok1)
        {
            ShowUpdateScene();

            return true;
        }
        return false;
        #endregion
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }

    /// <summary>
    /// Returns a fragment that starts with a comma. With isshuzi true the value is written bare, so
    /// ("platform_type","1",true) gives ,"platform_type":1. Otherwise it is escaped and quoted, so
    /// ("a","x\"y",false) gives ,"a":"x\"y".
    /// </summary>
    public static string AddValueToJson(string strProperty, string strValue, bool isshuzi)
    {
        if (isshuzi)
            strValue = ",\"" + strProperty + "\":" + strValue;
        else
            strValue = ",\"" + strProperty + "\":\"" + EscapeJsonString(strValue) + "\"";
        return strValue;
    }

    private static string EscapeJsonString(string value)
    {
        // Null or empty input is returned unchanged. Concatenating a null string in C# yields an
        // empty string, so a null value becomes "".
        if (string.IsNullOrEmpty(value))
            return value;
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ')
                        sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    public string getServerVersion(string ver)
    {
        // Splits on double quotes and takes the fourth piece. For a value like {"ver":"1.5"} the
        // pieces are {, ver, :, 1.5 and }, so "1.5" is returned. Fewer than four quotes throws.
        string[] strArray = ver.Split(new char[] { '"' });
        return strArray[3];
    }

    //比较版本
    private bool versionCmp(string client, string server)
    {
        // Only the first two dot-separated parts are compared, and both strings need at least two
        // parts. Client "1.5.0" against server "1.4" passes because the majors are equal and 5 >=
        // 4. Client "0.9" against "1.0" fails.
        string[] cstr = client.Split(new char[] { '.' });
        string[] sstr = server.Split(new char[] { '.' });

        if (compareStrInt(cstr[0], sstr[0]) > 0)
            return true;
        if (compareStrInt(cstr[0], sstr[0]) == 0
            && compareStrInt(cstr[1], sstr[1]) >= 0)
            return true;
        return false;
    }

    private int compareStrInt(string A, string B)
    {
        try
        {
            // If either part cannot be parsed, the exception is logged and -1 is returned, so an
            // unparsable part counts as lower.
            int iA = Convert.ToInt32(A);
            int iB = Convert.ToInt32(B);

            if (iA > iB)
                return 1;
            else if (iA == iB)
                return 0;
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
        return -1;
    }

    //显示UpdateScene的窗口
    void ShowUpdateScene()
    {
        Deploy info = new Deploy();
        info.m_bIsFoibidOtherOperate = true;
        info.m_bIsShowNotNotice = false;
        info.m_sCenterNotice = "您的版本过低，无法进行游戏体验\n请更新产品到最新版本。";
        info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        info.m_sTitle = "提示";
        info.m_sButText1 = "前往更新";
        info.m_Function1 = CloseUpdateScene;
        Popbox1Manager.Get().Show(info, true);
    }

    void CloseUpdateScene(bool b)
    {
        // The URL is opened only when it is neither "0" nor empty. The game quits in every case.
        if (LoginData.m_updateUrl != "0" && LoginData.m_updateUrl != string.Empty)
        {
            Application.OpenURL(LoginData.m_updateUrl);
        }
        GameClient.QuitGame();
    }
    //第三方平台登录
    void ThirdPlatformLogin()
    {
        // Starts the SDK login that matches LoginData.m_LoginType. PC___BP and any type not listed
        // start nothing.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
                ConnectPPApp.Login();
                break;
            case Login_Type.a_s__uc:
                UCCallbackMessage.Login();
                break;
            case Login_Type.PC___BP:
                break;
            case Login_Type.IOS__91:
                Connect91.Login();
                break;
            case Login_Type.ias__qy:
            case Login_Type.IOS__Q9:
            case Login_Type.IOS__QY:
                ConnectQuYou.Login();
                break;
            case Login_Type.a_s360_:
                AndroidConnectQiHoo.Login();
                break;
            case Login_Type.a_s__xm:
                AndroidConnectXiaoMi.Login();
                break;
            case Login_Type.a_sbdyx:
                AndroidConnectBaidu.Login();
                break;
            case Login_Type.a_sbdzf:
                AndroidConnectBaiduPay.Login();
                break;
            case Login_Type.a_s__qy:
                ConnectQuyouAndroid.Login();
                break;
            case Login_Type.a_sdown:
                AndroidConnectDownjoy.Login();
                break;
            case Login_Type.a_s__dj:
                AndroidConnectDJGame.Login();
                break;
            case Login_Type.ios__dj:
                ConnectDJGame.Login();
                break;
        }
    }
}
