using UnityEngine;					//Debug.Log
using System;						//avilable for standard system functions
using System.Collections;			//avilable for Collections(list and other base data structures)
using System.Collections.Generic;	//avilable for Generic Collections(list<T> and other generic data structures)
using Games.GlobeDefine;


/// <推送 500>
public class Send_BL_PushNotificationMsg : NetMsg
{
    public Send_BL_PushNotificationMsg() : base()
	{
		m_MsgLen  = 0;
		// This message sets _msg_id as a string instead of m_ID, and it sets no m_Secret.
		this._msg_id = (500).ToString();
	}

    public override NetMsg Clone()
    {	
		//克隆自己
		Send_BL_PushNotificationMsg nm = new Send_BL_PushNotificationMsg();
		return nm;
    }
    public override byte[] FomatMsg()
    {														
        // There is no FormatHead call and no body fields are written.
        NetMsg.BeginFormat();
		return NetMsg.EndFormat();
    }
	#pragma warning disable
	/// <summary>
	/// Returns an empty string for every login type except IOS__QY.
	/// </summary>
	private string GetBundleId()
	{
		switch(LoginData.m_LoginType)
		{
		case Login_Type.IOS__QY:
			{
				return "com.examplestudio.game";
			}
			break;
		}
		return string.Empty;
	}
}
