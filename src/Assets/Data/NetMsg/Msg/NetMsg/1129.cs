/*
 * Receives the server's sweep progress for the dan guard cover: four ints for the begin and end
 * level and for the remaining and total time. Execute copies them into the cover manager's shared
 * data and forces the sweep state to SWEEPING. It does this before asking the cover to refresh, so
 * UpdateCover2 works on the new values.
 */
using UnityEngine;
using System;
//服务器发送堕神殿扫荡信息（RecvDanGuardSweepInfoMsg）
public class RecvDanGuardSweepInfoMsg : NetMsg
{
    public RecvDanGuardSweepInfoMsg()
    {
        m_ID = (short)NetMsgID.RecvDanGuardSweepInfoMsg_ID;

        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return (NetMsg)new RecvDanGuardSweepInfoMsg();
    }
    private int beginlevel;
    private int endlevel;
    private int remaintime;
    private int totaltime;
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DanGuardCoverManager.Get().m_danGuardData.beginlevel = beginlevel;
        DanGuardCoverManager.Get().m_danGuardData.endlevel = endlevel;
        DanGuardCoverManager.Get().m_danGuardData.remaintime = remaintime;
        DanGuardCoverManager.Get().m_danGuardData.totaltime = totaltime;
        DanGuardCoverManager.Get().m_danGuardData.m_sweepState = enumDanGuardSweepState.SWEEPING;
        DanGuardCoverManager.Get().UpdateCover2();


    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Four ints in this fixed order, matching the order Execute copies them out.
        beginlevel = NetMsg.UnFormatInt();
        endlevel = NetMsg.UnFormatInt();
        remaintime = NetMsg.UnFormatInt();
        totaltime = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }

};
