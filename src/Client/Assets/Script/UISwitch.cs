// Switches read from clientcfg [uiswitch] by GameClient ("1" = on).
public class UISwitch
{
	public static bool m_vipSwitch = false;				// vipandleichong
	public static bool m_haoliSwitch = false;			// haolisongbuting
	public static bool m_newcomeropenvipSwith = false;	// newcomeropenvip
	public static bool m_jihuomaSwitch = false;			// jihuomaduihuan
	public static bool m_zipMessage = false;			// zipmsg: game-server messages are zlib-compressed
	public static bool m_checkVersion = false;			// checkversion: CONNECT_BILLING then always asks for an update
}
