// Stand-in for the Baidu Android SDKs: the games SDK (AndroidConnectBaidu, BaiduSDK) and the pay SDK
// (AndroidConnectBaiduPay, BaiduPaySDK). No Baidu account can sign in here, and recharge pays nothing.
using UnityEngine;

public static class AndroidConnectBaidu
{
    public static void Login()
    {
        Debug.Log("AndroidConnectBaidu.Login: no Baidu platform account is available here; nobody is signed in");
    }
}

public static class BaiduSDK
{
    public static void recharge(int amount, string serverId, string serverName)
    {
        Debug.Log("BaiduSDK.recharge(" + amount + ", " + serverId + "): no Baidu payment here; nothing is paid");
    }
}

public static class AndroidConnectBaiduPay
{
    public static void Login()
    {
        Debug.Log("AndroidConnectBaiduPay.Login: no Baidu platform account is available here; nobody is signed in");
    }
}

public static class BaiduPaySDK
{
    public static void recharge(string orderId, int count, int amount)
    {
        Debug.Log("BaiduPaySDK.recharge(" + orderId + ", " + amount + "): no Baidu payment here; nothing is paid");
    }
}
