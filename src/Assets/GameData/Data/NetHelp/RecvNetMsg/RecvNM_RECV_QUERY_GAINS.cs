/*
 * Clears one furnace slot when the server reports it has finished. On result 0 a slot index byte
 * is read. That slot's dangeBroad is set to stata2 in the shared state array and through
 * ChangeStata, and its display is refreshed with null.
 */
using UnityEngine;
using System;


//用户进入加速结束
public class RecvNM_RECV_QUERY_GAINS : NetMsg
{

    public RecvNM_RECV_QUERY_GAINS()
    {
        m_ID = 727;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_QUERY_GAINS();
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
        
        byte result = NetMsg.UnFormatByte();

        if (result == 0)
        {
            byte index = NetMsg.UnFormatByte();

            BagualuBroad m_ba = BagItemMsg.bagualuForMsg.GetComponent<BagualuBroad>();
            dangeBroad dang = m_ba.m_dangeList[index].GetComponent<dangeBroad>();
            // The state is written to m_bb.bs as well as applied through ChangeStata, the same
            // pair of steps the other furnace messages use for a slot.
            dang.m_bb.bs[dang.index] = bagualuStata.stata2;
            dang.ChangeStata(bagualuStata.stata2);
            dang.dange.Refresh(null);
        }


        EndUnFormat();

    }
}
