// Stand-in for the QuYou SDKs: iOS (the game's bridge ConnectQuYou and the plug-in GamePluginBonjour) and Android
// (ConnectQuyouAndroid, QuyouSDK). No QuYou account can sign in here, and recharge pays nothing.
using UnityEngine;

public static class ConnectQuYou
{
    public static void Login()
    {
        Debug.Log("ConnectQuYou.Login: no QuYou platform account is available here; nobody is signed in");
    }

    public static void rloadLogin()
    {
        Debug.Log("ConnectQuYou.rloadLogin: no QuYou platform account is available here; nobody is signed in");
    }
}

public static class GamePluginBonjour
{
    public static void rloadLogin()
    {
        Debug.Log("GamePluginBonjour.rloadLogin: no QuYou platform account is available here; nobody is signed in");
    }

    public static void requestPostServerMsgWithServerIdAndServerName(string serverId, string serverName, string gameServerId)
    {
        Debug.Log("GamePluginBonjour.requestPostServerMsgWithServerIdAndServerName(" + serverId + ", " + serverName + ", " + gameServerId + "): no QuYou platform here");
    }

    public static void pushPrepaiChannelPurchaseControllerWithGameKey(string amount, string productName)
    {
        Debug.Log("GamePluginBonjour.pushPrepaiChannelPurchaseControllerWithGameKey(" + amount + ", " + productName + "): no QuYou payment here; nothing is paid");
    }
}

public static class ConnectQuyouAndroid
{
    public static void Login()
    {
        Debug.Log("ConnectQuyouAndroid.Login: no QuYou platform account is available here; nobody is signed in");
    }
}

public static class QuyouSDK
{
    public static void checkSDK(string serverId)
    {
        Debug.Log("QuyouSDK.checkSDK(" + serverId + "): no QuYou platform here; nobody is signed in");
    }

    public static void rechargeSDK(string account, string roleId, string productName, string serverName, int amount)
    {
        Debug.Log("QuyouSDK.rechargeSDK(" + account + ", " + amount + "): no QuYou payment here; nothing is paid");
    }
}
