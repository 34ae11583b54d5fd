// Stand-in for the Xiaomi Android SDK (XiaoMiSDK) and the game's bridge to it (AndroidConnectXiaoMi):
// no Xiaomi account can sign in here, and recharge pays nothing.
using UnityEngine;

public static class AndroidConnectXiaoMi
{
    public static void Login()
    {
        Debug.Log("AndroidConnectXiaoMi.Login: no Xiaomi platform account is available here; nobody is signed in");
    }
}

public static class XiaoMiSDK
{
    public static void setPayInfo(int amount, string orderId, string serverId)
    {
        Debug.Log("XiaoMiSDK.setPayInfo(" + amount + ", " + orderId + ", " + serverId + ")");
    }

    public static void recharge()
    {
        Debug.Log("XiaoMiSDK.recharge: no Xiaomi payment here; nothing is paid");
    }

    public static void openEntrancePage()
    {
        Debug.Log("XiaoMiSDK.openEntrancePage: no Xiaomi platform here");
    }
}
