/*
 * Refreshes every guard-war countdown: for each of the manager's m_DefendWarListLength entries it
 * skips one byte and stores the following int plus one as that entry's remaining time.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARTIMERMsg : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARTIMERMsg()
    {
        this.m_ID = (short)0x455;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARTIMERMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int index = 0;
        while (index < GuardWarManager.Get().m_DefendWarListLength)
        {
            NetMsg.UnFormatByte();
            // The stored value is one above what was received, so 59 becomes 60.
            GuardWarManager.Get().m_DefendWarNowRemainTimeList[index] = NetMsg.UnFormatInt() + 1;
            index = (byte) (index + 1);
        }
        NetMsg.EndUnFormat();
    }
}
