// Stand-in for the DJ game platform SDKs: Android (AndroidConnectDJGame, DJGameSDK) and iOS (ConnectDJGame,
// DJGamePlatform). No DJ account can sign in here, and recharge pays nothing.
using UnityEngine;

public static class AndroidConnectDJGame
{
    public static void Login()
    {
        Debug.Log("AndroidConnectDJGame.Login: no DJ platform account is available here; nobody is signed in");
    }
}

public static class DJGameSDK
{
    public static void rechargeSDK(string orderId, string serverId, int coin)
    {
        Debug.Log("DJGameSDK.rechargeSDK(" + orderId + ", " + coin + "): no DJ payment here; nothing is paid");
    }
}

public static class ConnectDJGame
{
    public static void Login()
    {
        Debug.Log("ConnectDJGame.Login: no DJ platform account is available here; nobody is signed in");
    }
}

public static class DJGamePlatform
{
    public static void enterRechargeCenterWithCoin(int coin, string orderId, string serverId)
    {
        Debug.Log("DJGamePlatform.enterRechargeCenterWithCoin(" + coin + ", " + orderId + "): no DJ payment here; nothing is paid");
    }

    public static void switchAccount()
    {
        Debug.Log("DJGamePlatform.switchAccount: no DJ platform account is available here; nobody is signed in");
    }
}
