// Stand-in for the Qihoo 360 Android SDK (QHSDK) and the game's bridge to it (AndroidConnectQiHoo):
// no 360 account can sign in here, and recharge pays nothing.
using UnityEngine;

public static class AndroidConnectQiHoo
{
    public static void Login()
    {
        Debug.Log("AndroidConnectQiHoo.Login: no 360 platform account is available here; nobody is signed in");
    }
}

public static class QHSDK
{
    public static void login(bool isLandscape, bool isBgTransparent)
    {
        Debug.Log("QHSDK.login: no 360 platform account is available here; nobody is signed in");
    }

    public static void switchAccount(bool isLandscape, bool isBgTransparent)
    {
        Debug.Log("QHSDK.switchAccount: no 360 platform account is available here; nobody is signed in");
    }

    public static void setUserNameAndUserId(string userName)
    {
        Debug.Log("QHSDK.setUserNameAndUserId(" + userName + ")");
    }

    public static void setParam(string amount, string notifyUri, string token, string rate)
    {
        Debug.Log("QHSDK.setParam(amount " + amount + ", rate " + rate + ")");
    }

    public static void setGameServerId(string serverId)
    {
        Debug.Log("QHSDK.setGameServerId(" + serverId + ")");
    }

    public static void recharge(bool isLandscape)
    {
        Debug.Log("QHSDK.recharge: no 360 payment here; nothing is paid");
    }

    public static void doSdkQuit(bool isLandscape)
    {
        Debug.Log("QHSDK.doSdkQuit");
    }

    public static void exitSDK()
    {
        Debug.Log("QHSDK.exitSDK");
    }
}
