/*
 * Forwards calls to static methods of the Android Java class named by C_PkgName. ConnectXmppServer
 * passes its three strings to the method "StartXmppService", while Init and the other handlers
 * have empty bodies.
 */
using System;
using UnityEngine;

public class NotificationPush
{
	const string C_PkgName="com.bp.call.U3dCall";
	
	public NotificationPush ()
	{
	}
	
	public void Init()
	{
		InitNactive();
	}
	
	private void InitNactive()
	{
	}
	private void HandleNactive()
	{
	
	}
    public static void ConnectXmppServer(string apikey, string host, string port) {
        CallAPIFunction("StartXmppService", apikey, host, port);
    }
	    /// <summary>
    /// 统一调用Java类的方法
    /// </summary>
    /// <param name="functionName">开启了通知的类的方法名</param>
    /// <param name="args">参数</param>
    private static void CallAPIFunction(string functionName, params System.Object[] args)
    {
       // A new AndroidJavaClass is created for each call and disposed by the using block.
       using(AndroidJavaClass _ajc = new AndroidJavaClass(C_PkgName))
    {
        _ajc.CallStatic(functionName,args);
    }
    }
	    public static void SendTokenService() {
    }
}
