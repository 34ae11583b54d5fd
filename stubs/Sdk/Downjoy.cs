// Stand-in for the Downjoy (Dangle) Android SDK (DownjoySDK) and the game's bridge to it (AndroidConnectDownjoy):
// no Downjoy account can sign in here (no member id, no token), and recharge pays nothing.
using UnityEngine;

public static class AndroidConnectDownjoy
{
    public static string memberId
    {
        get { return string.Empty; }
    }

    public static string token
    {
        get { return string.Empty; }
    }

    public static void Login()
    {
        Debug.Log("AndroidConnectDownjoy.Login: no Downjoy platform account is available here; nobody is signed in");
    }
}

public static class DownjoySDK
{
    public static void recharge(string money, string productName, string serverId)
    {
        Debug.Log("DownjoySDK.recharge(" + money + ", " + productName + "): no Downjoy payment here; nothing is paid");
    }
}
