/*
 * Reacts to the result of starting a partner transmission in the SanGong board. Result byte 0
 * plays the board's effect and closes its panel. Codes 1, 2 and 4 each show a flowing screen text,
 * and code 3 goes through the insufficient-yuanbao helper.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

// 三公的传送结果
public class RecvNM_PARTNER_TRANSMISSIONRESULT : NetMsg
{
    // 构造函数
    public RecvNM_PARTNER_TRANSMISSIONRESULT()
    {
        m_ID = 880;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_PARTNER_TRANSMISSIONRESULT();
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
        // 开始传送的结果
        byte isStart = NetMsg.UnFormatByte();

        // Codes outside 0 to 4 match no branch and show nothing. All of this UI work runs inside
        // UnFomatMsg, before EndUnFormat.
        if (isStart == 0)
        {
            SanGongManager.Get().m_SanGongBroad.ShowRHEffect();
            SanGongManager.Get().m_SanGongBroad.ClosePanel();
        }
        else if (isStart == 2)
        {
            ScreenFlowWordMgr.Get().Add(25018);
        }
        else if (isStart == 1)
        {
            ScreenFlowWordMgr.Get().Add(25019);
        }
        else if (isStart == 3)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else if (isStart == 4)
        {
            ScreenFlowWordMgr.Get().Add(20026);
        }
        EndUnFormat();

    }
}
