/*
 * Unpacks the pick-item message. After the header it reads an 8-byte GUID and two shorts, a type
 * and an index. These go into locals that are dropped on return, so Execute has no effect beyond
 * consuming the payload.
 */
using UnityEngine;
using System;

// 包含物品
public class RecvNM_PICK_ITEM : NetMsg
{
    // 构造函数
    public RecvNM_PICK_ITEM()
    {
        m_ID = 191;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_PICK_ITEM();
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
        long guid = NetMsg.UnFormatInt64();
        short type = NetMsg.UnFormatShort();
        short index = NetMsg.UnFormatShort();

        EndUnFormat();
    }
}
