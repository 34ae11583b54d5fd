// Stand-in for the PP assistant (iOS) SDK: the game's bridge ConnectPPApp and the plug-in PPAppPlatformBonjour.
// No PP account can sign in here, and BuyMoney pays nothing.
using UnityEngine;

public static class ConnectPPApp
{
    public static void Login()
    {
        Debug.Log("ConnectPPApp.Login: no PP platform account is available here; nobody is signed in");
    }
}

public static class PPAppPlatformBonjour
{
    public static void BuyMoney(string billNo, string price, int zoneId, string roleId)
    {
        Debug.Log("PPAppPlatformBonjour.BuyMoney(" + billNo + ", " + price + "): no PP payment here; nothing is paid");
    }

    public static void EnterPlatform()
    {
        Debug.Log("PPAppPlatformBonjour.EnterPlatform: no PP platform here");
    }

    public static void ActivityIndicatorViewStart()
    {
        Debug.Log("PPAppPlatformBonjour.ActivityIndicatorViewStart");
    }

    public static void ActivityIndicatorViewStop()
    {
        Debug.Log("PPAppPlatformBonjour.ActivityIndicatorViewStop");
    }
}
