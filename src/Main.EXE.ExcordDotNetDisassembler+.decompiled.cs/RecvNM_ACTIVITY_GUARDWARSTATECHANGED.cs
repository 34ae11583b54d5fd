/*
 * Records the state of one guard-war instance: it reads an instance id and, when the id is in
 * range, stores the following byte as that instance's state.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARSTATECHANGED : NetMsg
{
    public RecvNM_ACTIVITY_GUARDWARSTATECHANGED()
    {
        this.m_ID = (short)0x466;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARSTATECHANGED();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int instanceId = NetMsg.UnFormatInt();
        // Ids 0x7d1 to 0x7d3 map to slots 0 to 2, so 0x7d2 goes to slot 1. Other ids are ignored,
        // and their state byte is left unread.
        if ((instanceId >= 0x7d1) && (instanceId < 0x7d4))
        {
            GuardWarManager.Get().m_IsBeginRemainTime[instanceId - 0x7d1] = (GuardWarInstanceState) NetMsg.UnFormatByte();
        }
        NetMsg.EndUnFormat();
    }
}
