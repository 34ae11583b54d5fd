/*
 * Unpacks the boss-tower entry reply. After the shared header it reads one result byte and nothing
 * else from the payload.
 */
using UnityEngine;
using System;
/// <summary>
/// 收到BOSS塔的入口
/// </summary>

// BOSS塔的入口
public class RecvNM_MH_RENTER_BOSSTOWER : NetMsg
{
    // 构造函数
    public RecvNM_MH_RENTER_BOSSTOWER()
    {
        m_ID = 731;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_MH_RENTER_BOSSTOWER();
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

        // The value lives only in this local variable and is gone when the method returns.
        byte result = NetMsg.UnFormatByte();
        if (result == 0)
        {
        }
        else
        {
        }

        EndUnFormat();
    }
}
