/*
 * Account registration, billing message 6. It sends account, password and mail as JSON. The reply
 * first closes the connection. On code "8" it stores the returned md5 string and gid, shows a
 * success message and returns to the login screen. Codes 4, 10 and 11 show their own messages.
 */
using System;
using UnityEngine;

/// <summary>
/// 注册账号
/// </summary> 
public class SeReNM_REGISTER : NetMsg
{
    //** Constructor
    public SeReNM_REGISTER()
    {
        //Set Message Len
        m_MsgLen = 0;
        _msg_id = ((byte)6).ToString();
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_REGISTER();
    }
    public string account;
    public string pwd;
    public string mail;
    public int gid;
    public string md5_str;
    public string login_code;

    //发送端组合信息
    public override byte[] FomatMsg()
    {
        BeginFormat();

        string sDesc = string.Empty;
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("pwd", pwd, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("mail", mail, false);
        sDesc = JsonForIOS.GetJsonData(sDesc);
        FormatString(sDesc);

        return EndFormat();
    }
    //接收端组合信息
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        Net.Get().DisConect();
        string sRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);

        // This local variable, not the login_code field, holds the parsed code.
        string login_code = JsonForIOS.GetValue(sRecv, "login_code");
        // Success is code "8" here, not "0" as in the login reply.
        if (login_code == ((byte)8).ToString())
        {
            _msg_id = JsonForIOS.GetValue(sRecv, "_msg_id");
            md5_str = JsonForIOS.GetValue(sRecv, "md5_str");
            gid = JsonForIOS.GetInt32(sRecv, "gid");
            ScreenFlowWordMgr.Get().Add(14014);
            // The screen returns to login before LoginManager is told registration succeeded.
            ZhuceManager.Get().BackToLogin();
            LoginManager.Get().FromZhuceOK();
        }
        else if (login_code == ((byte)4).ToString())
        {
            ScreenFlowWordMgr.Get().Add(14015);
        }
        else if (login_code == ((byte)10).ToString())
        {
            ScreenFlowWordMgr.Get().Add(14016);
        }
        else if (login_code == ((byte)11).ToString())
        {
            ScreenFlowWordMgr.Get().Add(14017);
        } 
        NetMsg.EndUnFormat();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }
}
