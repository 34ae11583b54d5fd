/*
 * Reports the outcome of an offline challenge request. The single result byte is cast to
 * BpApplyChallengeOfflineEnum and kept in error. Each listed failure code shows its own floating
 * text, and the money error goes through ScreenFlowWordMgr.YuanBaoBuZu instead of a text id.
 */
using System;
using UnityEngine;

public class RecvNM_APPLY_CHALLENGEOFFLINERES : NetMsg
{
    /// <summary>
    /// Result code of the last parsed reply; set in UnFomatMsg and read by the switch that follows.
    /// </summary>
    private BpApplyChallengeOfflineEnum error;

    public RecvNM_APPLY_CHALLENGEOFFLINERES()
    {
        this.m_ID = (short)0x3e0;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_APPLY_CHALLENGEOFFLINERES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.error = (BpApplyChallengeOfflineEnum) NetMsg.UnFormatByte();
        // Any code not listed in this switch shows nothing.
        switch (this.error)
        {
            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_OPPISNONE:
                ScreenFlowWordMgr.Get().Add(0x84d6);
                break;

            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_OPPINBAT:
                ScreenFlowWordMgr.Get().Add(0x84d7);
                break;

            // Unlike its neighbours, the level error uses text id 0x6986, outside the 0x84d6 to
            // 0x84db run the other cases use.
            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_LEVELERR:
                ScreenFlowWordMgr.Get().Add(0x6986);
                break;

            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_ITEMERR:
                ScreenFlowWordMgr.Get().Add(0x84d8);
                break;

            // No text id here: the shared YuanBaoBuZu call produces the message.
            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_MONEYERR:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;

            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_FAILED:
                ScreenFlowWordMgr.Get().Add(0x84db);
                break;

            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_TIMEERR:
                ScreenFlowWordMgr.Get().Add(0x84d9);
                break;

            case BpApplyChallengeOfflineEnum.BPOFFLINE_BATTLE_CANPKYOURSELF:
                ScreenFlowWordMgr.Get().Add(0x84da);
                break;
        }
        NetMsg.EndUnFormat();
    }
}
