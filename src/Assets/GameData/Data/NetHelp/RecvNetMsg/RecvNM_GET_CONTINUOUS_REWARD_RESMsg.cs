/*
 * Decodes the server's reply to claiming the continuous-recharge reward. Execute first unpacks the
 * payload into the result field; after the shared header, the payload holds a single result byte.
 */
using UnityEngine;
using System;

// 领取连续充值奖励返回消息
public class RecvNM_GET_CONTINUOUS_REWARD_RESMsg : NetMsg
{
    /// <summary>
    /// Only UnFomatMsg fills this, so it holds the value from the most recent message this instance
    /// unpacked.
    /// </summary>
    private byte result;

    // 构造函数
    public RecvNM_GET_CONTINUOUS_REWARD_RESMsg()
    {
        m_ID = 965;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_GET_CONTINUOUS_REWARD_RESMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (result == 1)
        {

        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();
        // 结果
        result = NetMsg.UnFormatByte();
        EndUnFormat();
    }
}
