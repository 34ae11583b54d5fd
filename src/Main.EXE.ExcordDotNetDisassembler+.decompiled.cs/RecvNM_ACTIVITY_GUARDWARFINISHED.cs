/*
 * Ends a guard-war instance on the client: it exits auto-play and idles the local player, reads a
 * finish-type byte, picks the matching dictionary text and shows it through
 * GuardWarSceneTipManager.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARFINISHEDMsg : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARFINISHEDMsg()
    {
        this.m_ID = (short)0x461;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARFINISHEDMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Auto-play is exited before the finish type is read, so it happens for every finish type.
        GuajiManager.Get().ExitGuaji();
        // The local player object can be absent, and idling is skipped then.
        if (GameMain.m_sGameMain.m_Me != null)
        {
            GameMain.m_sGameMain.m_Me.StopToIdle();
        }
        // Stays empty for any finish type not listed, and the tip is still shown with that empty
        // name.
        string name = string.Empty;
        GuardWarFinishType type = (GuardWarFinishType) NetMsg.UnFormatByte();
        switch (type)
        {
            case GuardWarFinishType.GUARDWARFINISHED_TIMEISOVER:
                name = GameUI.Get().GetDicText(0x314f);
                break;

            case GuardWarFinishType.GUARDWARFINISHED_SUCCESS:
                name = GameUI.Get().GetDicText(0x3150);
                break;

            case GuardWarFinishType.GUARDWARFINISHED_FAIL:
                name = GameUI.Get().GetDicText(0x3151);
                break;
        }
        NetMsg.EndUnFormat();
        GuardWarSceneTipManager.Get().ShowTipScene(name);
    }
}
