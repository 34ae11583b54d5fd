/*
 * Sets the boss-tower challenge count label when the server adds challenges. Result byte 0 is
 * followed by an int that is written into BossTowerBroad's countLabel; any other result reads
 * nothing more.
 */
using UnityEngine;
using System;

//通知用户增加BOSS塔挑战的次数
public class RecvNM_MH_RINC_CHALLENGE : NetMsg
{
    // 构造函数
    public RecvNM_MH_RINC_CHALLENGE()
    {
        m_ID = 735;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_MH_RINC_CHALLENGE();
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
        // 是否增加次数
        byte result = NetMsg.UnFormatByte();

        if (result == 0)
        {
            //重置真实挑战次数
            int num = NetMsg.UnFormatInt();
            // The label shows the server's count exactly as sent, not an increment added to the
            // old text.
            BagItemMsg.bosstwoerForMsg.GetComponent<BossTowerBroad>().countLabel.text = num.ToString();
        }
        else
        {
        }

        EndUnFormat();
    }
}
