/*
 * Handles the end of the hell event. A type of 0 changes to scene 8100 at once. Any other type
 * restarts m_Timer and hands TickTime to LoadCommond. After 2.2 seconds TickTime shows a
 * one-button popbox with the remaining time and hides the hell kill panel. The popbox button's
 * Finish callback changes to scene 8100 unless the current scene is 9007.
 */
using UnityEngine;

public class RecvHellOverMsg : NetMsg
{
    private byte m_type;
    private int m_Time;

    private ETimer m_Timer = new ETimer();

    public RecvHellOverMsg()
    {
        m_ID = 1032;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvHellOverMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (m_type == 0)
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, false);
        }
        else
        {
            m_Timer.Stop();
            m_Timer.Start();

            new LoadCommond(this.TickTime);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        m_type = NetMsg.UnFormatByte();
        m_Time = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }

    private void Finish(bool f)
    {
        if (GameMain.m_sGameMain.m_CurSceneID != 9007)
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, true);
        }
    }

    /// <summary>
    /// Returns false while fewer than 2.2 seconds have passed, so nothing is built yet, and returns
    /// true once the popbox has been shown.
    /// </summary>
    private bool TickTime()
    {
        if (m_Timer.TimePass(2.2f))
        {
            Deploy d = new Deploy();
            d.m_bIsFoibidOtherOperate = true;
            // m_Time is multiplied by 1000 before formatting, so 90 is passed to TimeFormat as
            // 90000.
            d.m_sCenterNotice = GameUI.Get().GetDicText(10057) + BufferBroad.Get().TimeFormat(m_Time * 1000) + string.Empty;
            d.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            d.m_needXBtn = false;
            d.m_sButText1 = GameUI.Get().GetDicText(25017);
            d.m_Function1 = new Func1(Finish);

            Popbox1Manager.Get().Show(d, true);

            HellJiShaManager.Get().Show(false);

            return true;
        }
        return false;
    }
}
