/*
 * Account login check, billing message 2. It sends the account, password, platform, channel, game
 * id and device id as JSON, plus extra fields that depend on the third-party login type. On
 * login_code "0" it stores the returned gid in a static field and starts the game-server login.
 * Known error codes each show a screen message, and any failure hides an open popup.
 */
using System;
using UnityEngine;

/// <summary>
/// 用户登陆信息验证
/// </summary> 
public class SeReNM_LOGINBilling : NetMsg
{
    //** Constructor
    public SeReNM_LOGINBilling()
    {
        //Set Message Len
        m_MsgLen = 0;

        _msg_id = ((byte)2).ToString();
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_LOGINBilling();
    }

    public string account = string.Empty;
    public string pwd = string.Empty;
    /// <summary>
    /// Sent quoted as a string, while platform_type below is sent as a bare number.
    /// </summary>
    public string login_type = "1";
    public int platform_type = 1;

    /// <summary>
    /// Static, so the gid from the last successful login is shared by every instance and readable
    /// elsewhere.
    /// </summary>
    public static int gid = 1;
    //发送端组合信息
    public override byte[] FomatMsg()
    {
        BeginFormat();

        string sDesc = string.Empty;
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("login_type", login_type, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("pwd", pwd, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("platform_type", platform_type.ToString(), true);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("channel_type", LoginData.m_ChannelType, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("game_id", LoginData.m_GameID, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("device_uid", SystemInfo.deviceUniqueIdentifier, false);
        // UC, 91, QuYou and DJ logins add a session id as "condition" and a server type. DJ also
        // adds "uin". Baidu pay sends its own set of signed fields. Downjoy uses the member id and
        // token from AndroidConnectDownjoy. Other types send only the common fields.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.a_s__uc:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.IOS__91:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.ias__qy:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.a_sbdzf:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("Retcode", LoginManager.Get().loginData.retcode, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("Username", LoginManager.Get().loginData.username, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("Uid", LoginManager.Get().loginData.uid, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("Sign", LoginManager.Get().loginData.sign, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("time", LoginManager.Get().loginData.time, false);
                break;
            case Login_Type.a_s__qy:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.a_sdown:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("mid", AndroidConnectDownjoy.memberId, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", AndroidConnectDownjoy.token, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.a_s__dj:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.uin, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
            case Login_Type.ios__dj:
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("uin", LoginManager.Get().loginData.uin, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("condition", LoginManager.Get().loginData.m_SessionID, false);
                sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("server_type", LoginManager.Get().loginData.m_ServerType, false);
                break;
        }
        sDesc = JsonForIOS.GetJsonData(sDesc);
        FormatString(sDesc);

        return EndFormat();
    }
    //接收端组合信息
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        //发送心跳间隔重置
        LoginManager.Get().sendinterval = 0;

        // The reply is read as JSON text; no binary head is parsed.
        string sRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);

        string login_code = JsonForIOS.GetValue(sRecv, "login_code");

        // ((byte)0).ToString() is "0", so these checks compare plain decimal strings.
        if (login_code == ((byte)0).ToString())
        {
            _msg_id = JsonForIOS.GetValue(sRecv, "_msg_id");
            gid = JsonForIOS.GetInt32(sRecv, "gid");

            if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                // For the 360 login the SDK is told the account before the game login starts.
                QHSDK.setUserNameAndUserId(LoginManager.Get().loginData.account);
            }

            LoginManager.Get().ConnectGameLogin(false);
        }
        else
        {
            // Codes 10, 11, 1, 3 and 13 map to messages 10183 to 10187 in that order. Other
            // failure codes show no message.
            if (login_code == ((byte)10).ToString())
            {
                ScreenFlowWordMgr.Get().Add(10183);
            }
            else if (login_code == ((byte)11).ToString())
            {
                ScreenFlowWordMgr.Get().Add(10184);
            }
            else if (login_code == ((byte)1).ToString())
            {
                ScreenFlowWordMgr.Get().Add(10185);
            }
            else if (login_code == ((byte)3).ToString())
            {
                ScreenFlowWordMgr.Get().Add(10186);
            }
            else if (login_code == ((byte)13).ToString())
            {
                ScreenFlowWordMgr.Get().Add(10187);
            }
        }
        // Any failure hides the popup if it exists and is visible. Success leaves it as it is.
        if (login_code != ((byte)0).ToString()
            && Popbox1Manager.Get().m_broad != null
            && (Popbox1Manager.Get().m_broad.gameObject.active))
        {
            Popbox1Manager.Get().Show(false);
        }

        NetMsg.EndUnFormat();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }
}
