/*
 * Login configuration and session data. Static fields hold settings shared by every instance:
 * login type, config and update addresses, versions, game and channel ids, and the check and
 * reconnect flags. Instance fields hold the account, session and platform reply values, and the
 * server list. The constructor reads m_LoginType, so it must be set before a LoginData is built;
 * it loads saved credentials for the PC type, reads the remember-password flag and sets
 * m_ServerType from the login type.
 */
using System.Collections;
using UnityEngine;

#region LoginData

public class LoginData
{
	static public Login_Type m_LoginType = Login_Type.a_s360_;
	static public string clientcfgip = "config.game.example";
	static public string clientVersionString = string.Empty;
	static public string billingip = string.Empty;
	static public string billingport = string.Empty;
	static public string clientcfgsegpath = string.Empty;
	static public string tableupdateurl = string.Empty;
	static public string resupdateurl = string.Empty;
	static public string largeresupdateurl = string.Empty;
	static public string modelupdateurl = string.Empty;
	static public string remoteResVersion = string.Empty;
	static public string clientResVersion = string.Empty;
	static public string universalcfgurl = string.Empty;
	static public string m_GameID = "1218";
	static public string m_ChannelType = string.Empty;
	static public string m_updateChannel = string.Empty;
	static public string m_updateUrl = string.Empty;
	static public string m_ChannelID = string.Empty;

	public string m_ServerType = string.Empty;
	public string m_SessionID = string.Empty;
	
	public string account = string.Empty;
	public string password = string.Empty;
	public bool m_bRemberPW;
	
	public string uc_roleName = string.Empty;
	
	public string retcode = string.Empty;
	public string username = string.Empty;
	public string uid = string.Empty;
	public string sign = string.Empty;
	public string time = string.Empty;
	public string uin = string.Empty;
	
	public ArrayList serverlist = new ArrayList();
	public ServerInfo m_sSelect;
	public static bool checkedversion = false;
	public static bool m_reconnect = false;
	public static bool m_firstLogin = false;
	public int m_lastLoginServerId;
	
	public LoginData()
	{
		// Only the PC login type restores account and password from PlayerPrefs. The saved
		// password passes through LoginNewBroad.Encryption with false before being stored.
		if(m_LoginType == Login_Type.PC___BP)
		{
			account 	= PlayerPrefs.GetString("user");
			password 	= LoginNewBroad.Encryption(PlayerPrefs.GetString("PW"), false);
		}
		
		int rem		= PlayerPrefs.GetInt("RemPW", 0);
		// Only a stored 1 enables remember-password; a missing key defaults to 0.
		m_bRemberPW	= rem == 1;
		
		// PC___BP, IOS__QY and any type not listed keep an empty m_ServerType. IOS__91 maps to
		// "91server", and the other listed types map to their own enum names.
		switch(m_LoginType)
		{
		case Login_Type.PC___BP:
		case Login_Type.IOS__QY:
			break;
		case Login_Type.a_s__uc:
			m_ServerType = "a_s__uc";
			break;
		case Login_Type.IOS__91:
			m_ServerType = "91server";
			break;
		case Login_Type.a_s__qy:
			m_ServerType = "a_s__qy";
			break;
		case Login_Type.ias__qy:
			m_ServerType = "ias__qy";
			break;
		case Login_Type.a_sdown:
			m_ServerType = "a_sdown";
			break;
		case Login_Type.a_s__dj:
			m_ServerType = "a_s__dj";
			break;
		case Login_Type.ios__dj:
			m_ServerType = "ios__dj";
			break;
		}
	}
}
#endregion
