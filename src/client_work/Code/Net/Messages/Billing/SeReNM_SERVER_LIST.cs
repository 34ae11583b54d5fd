/*
 * Server list request, billing message 19. The request body holds only the message id. The reply's
 * "count" is kept as text, and its "s_ls" array is handed straight to LoginManager to show the
 * server list.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 获取服务器列表
/// </summary> 
public class SeReNM_SERVER_LIST : NetMsg
{
    //** Constructor
    public SeReNM_SERVER_LIST()
    {
        //Set Message Len
        m_MsgLen = 0;

        _msg_id = ((byte)19).ToString();
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_SERVER_LIST();
    }
    public string count;    //返回的服务器列表总数
    //发送端组合信息
    public override byte[] FomatMsg()
    {
        BeginFormat();

        string sDesc = string.Empty;
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);

        sDesc = JsonForIOS.GetJsonData(sDesc);
        FormatString(sDesc);

        return EndFormat();
    }
    //接收端组合信息
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        string sRecv = NetHelp.ByteArrayToString(Data, Index, Cnt);

        _msg_id = JsonForIOS.GetValue(sRecv, "_msg_id");
        // Stored as the raw string and not used to size or check the list.
        count = JsonForIOS.GetValue(sRecv, "count");

        ArrayList sList = JsonForIOS.GetArrayJson(sRecv, "s_ls");
        LoginManager.Get().OpenServerList(sList);
        NetMsg.EndUnFormat();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
    }
}
