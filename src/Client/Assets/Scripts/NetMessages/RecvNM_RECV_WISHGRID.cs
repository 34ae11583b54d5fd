/*
 * Handles RECV_WISHGRID by reading the message head and then calling DealData before EndUnFormat,
 * which is the only point where body fields could be consumed in order.
 */
using UnityEngine;

public class RecvNM_RECV_WISHGRID : NetMsg
{

    public RecvNM_RECV_WISHGRID()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_WISHGRID;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_WISHGRID();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        DealData();

        EndUnFormat();
    }

    private void DealData()
    {
    }
}
