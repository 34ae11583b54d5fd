// Stand-in for the UC (9game) Android SDK (UCGameSdk, UCConfig) and the game's bridge to it (UCCallbackMessage):
// no UC account can sign in here (no session id, logined false), and pay pays nothing.
using UnityEngine;

public static class UCCallbackMessage
{
    public static void Login()
    {
        Debug.Log("UCCallbackMessage.Login: no UC platform account is available here; nobody is signed in");
    }
}

public static class UCConfig
{
    public static bool logined
    {
        get { return false; }
    }

    public static int serverid
    {
        get { return 0; }
    }
}

public static class UCGameSdk
{
    public static void login(bool enableGameAccount, string gameAccountTitle)
    {
        Debug.Log("UCGameSdk.login: no UC platform account is available here; nobody is signed in");
    }

    public static string getSid()
    {
        return string.Empty;
    }

    public static void pay(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo)
    {
        Debug.Log("UCGameSdk.pay(" + amount + ", role " + roleId + "): no UC payment here; nothing is paid");
    }

    public static void logout()
    {
        Debug.Log("UCGameSdk.logout");
    }

    public static void destroyFloatButton()
    {
        Debug.Log("UCGameSdk.destroyFloatButton");
    }

    public static void exitSDK()
    {
        Debug.Log("UCGameSdk.exitSDK");
    }
}
