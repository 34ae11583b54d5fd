// Stand-in for the 91 (iOS) SDK: the game's bridge Connect91 and the payment plug-in Bonjour.
// No 91 account can sign in here, and pay pays nothing.
using UnityEngine;

public static class Connect91
{
    public static void Login()
    {
        Debug.Log("Connect91.Login: no 91 platform account is available here; nobody is signed in");
    }

    public static void Deal91()
    {
        Debug.Log("Connect91.Deal91: no 91 platform here");
    }

    public static void Enter91()
    {
        Debug.Log("Connect91.Enter91: no 91 platform here");
    }

    public static void EnterVirtualShop()
    {
        Debug.Log("Connect91.EnterVirtualShop: no 91 payment here; nothing is paid");
    }
}

public static class Bonjour
{
    public static void pay(string productId, string productName, double price, double originalPrice, int count, string description)
    {
        Debug.Log("Bonjour.pay(" + productId + ", " + price + "): no 91 payment here; nothing is paid");
    }
}
