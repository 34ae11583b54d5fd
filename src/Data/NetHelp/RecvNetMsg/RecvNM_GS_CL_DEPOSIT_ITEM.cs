/*
 * Unpacks the reply to opening the storage deposit. After the header it reads one error-code byte
 * and discards it, so Execute does nothing beyond consuming the payload.
 */
using UnityEngine;
using System;

// 仓库打开返回
public class RecvNM_GS_CL_DEPOSIT_ITEM : NetMsg
{
    public RecvNM_GS_CL_DEPOSIT_ITEM()
    {
        m_ID = 349;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_GS_CL_DEPOSIT_ITEM();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();

        // 错误码
        NetMsg.UnFormatByte();

        EndUnFormat();
    }
}
