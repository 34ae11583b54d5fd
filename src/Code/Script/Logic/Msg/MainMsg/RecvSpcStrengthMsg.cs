/*
 * Receives the player's new physical strength total. It compares that total with the stored value
 * to announce a gain or a loss, then stores it and refreshes the LunHuiShiLian strength display.
 */
using System;
using System.Net.Sockets;


public class RecvSpcStrenghMsg: NetMsg
{
    int iPhyStrength;
	public RecvSpcStrenghMsg()
	{
		m_ID				= 1072;
		m_MsgLen			= 0;
		m_Secret			= 567;
	}

	public override NetMsg Clone()
	{
		return (new RecvSpcStrenghMsg());
	}

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Example: stored 40 and received 55 gives 15, shown with text 10642. Received 30 gives
        // -10, which is negated and shown as 10 with text 10643. A change of zero shows nothing.
        int iStrengthIncreatedValue = iPhyStrength - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
        if (iStrengthIncreatedValue > 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10642), iStrengthIncreatedValue), 0);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10642), iStrengthIncreatedValue));
        }
        else if (iStrengthIncreatedValue < 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10643), -iStrengthIncreatedValue), 0);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10643), -iStrengthIncreatedValue));
        }

        // The new value is stored only after the difference is taken, because the difference needs
        // the old value.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength = iPhyStrength;


        LunHuiShiLianManager.Get().UpdateStrengthShow();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iPhyStrength = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

	

}	// class RecvSpcStrenghMsg
