/*
 * Reads a guard-war timer reset message between BeginUnFormat and EndUnFormat: a 32-bit instance
 * id, a state byte and a 32-bit remaining time.
 */
using System;
using UnityEngine;

public class RecvNM_ACTIVITY_RESETGUARDWARTIMERMsg : NetMsg
{
    public RecvNM_ACTIVITY_RESETGUARDWARTIMERMsg()
    {
        this.m_ID = (short)0x465;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_RESETGUARDWARTIMERMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Field order must match the sender: int, then byte, then int.
        int instanceId = NetMsg.UnFormatInt();
        byte state = NetMsg.UnFormatByte();
        int remainTime = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
