/*
 * Collects device details (model, CPU, memory, GPU, unique id) and any saved connection or login
 * error logs into a JSON string, and sends them as billing message 241. The server's reply "code"
 * decides what happens next. On "0" the client opens the billing connection and sends
 * SeReNM_CONNECT_BILLING. On "1" or "2" it disconnects and shows a low-memory popup whose only
 * button quits the game.
 */
using System;
using System.Text;
using UnityEngine;
//** 验证设备信息
public class SeReNM_CHACK_DEVICE_BILLING : NetMsg
{
    //** Constructor
    public SeReNM_CHACK_DEVICE_BILLING()
    {
        //Set Message Len
        m_MsgLen = 0;
        // The id is kept as text because these billing messages carry it as the "_msg_id" JSON
        // field; FomatMsg below writes no binary head.
        _msg_id = ((byte)241).ToString();
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_CHACK_DEVICE_BILLING();
    }
    //** 发送端组合信息
    public override byte[] FomatMsg()
    {
        BeginFormat();

        // The body is a chain of fragments from AddValueToJson, each starting with a comma, which
        // JsonForIOS.GetJsonData turns into the final string written by FormatString.
        string sDesc = string.Empty;
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("device_model", SystemInfo.deviceModel, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("processor_type", SystemInfo.processorType, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory", SystemInfo.systemMemorySize.ToString(), false);
        // Only Android reads real free memory and process PSS through MemoryUtil. Other platforms
        // send the fixed strings "2000" and "0", so the server always receives both keys.
        if (Application.platform == RuntimePlatform.Android)
        {
            sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory_free", MemoryUtil.getSystemFreeMemory().ToString(), false);

            sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("process_memory_pss", MemoryUtil.getProcessPSS().ToString(), false);
        }
        else
        {
            sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("system_memory_free", "2000", false);

            sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("process_memory_pss", "0", false);
        }
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("graphics_memory", SystemInfo.graphicsMemorySize.ToString(), false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("device_uid", SystemInfo.deviceUniqueIdentifier, false);
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("graphics_device", SystemInfo.graphicsDeviceName, false);
        // getErrorString empties the stored logs as it reads them, so each saved error is reported
        // by one device check only.
        sDesc += SeReNM_CONNECT_BILLING.AddValueToJson("error_log", getErrorString(), false);
        sDesc = JsonForIOS.GetJsonData(sDesc);
        FormatString(sDesc);

        return EndFormat();
    }

    //获取错误日志
    private string getErrorString()
    {
        // Joins three saved error strings with single spaces. When none are saved, the result is
        // two spaces, not an empty string.
        string errlog = PlayerPrefs.GetString("disconnectError", string.Empty) + " " + PlayerPrefs.GetString("loginFail", string.Empty) + " " + PlayerPrefs.GetString("connectError", string.Empty);
        // Each key is cleared and PlayerPrefs saved right after reading, so the next check starts
        // with blank logs.
        PlayerPrefs.SetString("disconnectError", string.Empty);
        PlayerPrefs.SetString("loginFail", string.Empty);
        PlayerPrefs.SetString("connectError", string.Empty);
        PlayerPrefs.Save();
        return errlog;
    }

    //** 接收端组合信息
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        // The reply is plain JSON text, and only its "code" value is used.
        string recv = NetHelp.ByteArrayToString(Data, Index, Cnt);

        string login_code = JsonForIOS.GetValue(recv, "code");

        Debug.Log("Recv Check Device code is " + login_code);

        // Code "0" opens the connection to the billing address first and then sends the connect
        // message, whose own reply continues the login flow.
        if (login_code == "0")
        {
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);

            SeReNM_CONNECT_BILLING msg = new SeReNM_CONNECT_BILLING();
            msg.Send();
            Debug.Log("Send connect billing msg");
        }
        else if (login_code == "1")
        {
            // Codes "1" and "2" are handled the same way. Any other code leaves the connection
            // open and shows nothing.
            Net.Get().DisConect();
            showDialog("可用内存不足，请清理内存。");
        }
        else if (login_code == "2")
        {
            Net.Get().DisConect();
            showDialog("可用内存不足，请清理内存。");
        }

        NetMsg.EndUnFormat();
    }

    //显示弹窗
    void showDialog(string info)
    {
        // The popup has no X button and blocks other input, so its single button, which quits the
        // game, is the only way out.
        Deploy info2 = new Deploy();
        info2.m_needXBtn = false;
        info2.m_bIsFoibidOtherOperate = true;
        info2.m_bIsShowNotNotice = false;
        info2.m_sCenterNotice = info;
        info2.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        info2.m_sTitle = "提示";
        info2.m_sButText1 = "确定";
        info2.m_Function1 = Close;
        Popbox1Manager.Get().Show(info2, true);
    }

    /// <summary>
    /// Quits whatever flag the popup passes in.
    /// </summary>
    void Close(bool b)
    {
        GameClient.QuitGame();
    }
}
