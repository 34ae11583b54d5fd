/*
 * Syncs the player's current soul value from the server and reports any change in chat.
 */
using System;
using System.Net.Sockets;

/// <summary>
/// 服务器返回：当前魂值
/// </summary>
public class RecvUpdateSoulMsg : NetMsg
{
	private long m_GUID;
	private int m_CurSoul;

	public RecvUpdateSoulMsg()
	{
		m_ID				= 783;
		m_MsgLen			= 0;
		m_Secret			= 567;
	}

	public override NetMsg Clone()
	{
		return (new RecvUpdateSoulMsg());
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The change is computed before overwriting. For example, stored 500 and received 620
        // posts 120 with text 10169; received 450 posts 50 with text 10170; an equal value posts
        // nothing.
        int increatedSoulValue = m_CurSoul - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul = m_CurSoul;
        if (increatedSoulValue > 0)
        {
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10169),increatedSoulValue));
        }
        else if (increatedSoulValue < 0)
        {
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10170), -increatedSoulValue));
        }
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The GUID precedes the soul value in the payload; Execute applies the value to the local
        // player.
        m_GUID = NetMsg.UnFormatInt64();
		m_CurSoul	= NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
	}
}	// class RecvUpdateSoulMsg
