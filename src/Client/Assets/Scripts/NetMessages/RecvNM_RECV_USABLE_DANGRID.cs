/*
 * Applies the server's result for one slot of the BagualuManager board. On a zero error byte,
 * parsing reads a slot byte, sets that slot to stata2 in both the board data array and its
 * dangeBroad display, and broadcasts a WHERE_BAGUALU change. Execute then shows YuanBaoBuZu when
 * the code equals RECV_MALLMONEY_ERROR.
 */
using UnityEngine;

//玩家可用格子数
public class RecvNM_RECV_USABLE_DANGRID : NetMsg
{

    private byte errorcode;

    public RecvNM_RECV_USABLE_DANGRID()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_USABLE_DANGRID;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_USABLE_DANGRID();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (errorcode == (byte)EMERRORMSG.RECV_MALLMONEY_ERROR)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        errorcode = UnFormatByte();

        if (errorcode == 0)
        {
            byte posindex = UnFormatByte();

            // The slot byte is one-based, so a value of 1 selects m_dangeList[0]. Writing the bs
            // entry and calling ChangeStata together keeps data and display in step.
            dangeBroad tami = BagualuManager.Get().mbd.m_dangeList[posindex - 1].GetComponent<dangeBroad>();
            tami.m_bb.bs[tami.index] = bagualuStata.stata2;
            tami.ChangeStata(bagualuStata.stata2);

            GameMain.GetMe().SendBroadChangeMSG(eBroadType.WHERE_BAGUALU);

        }

        EndUnFormat();
    }




}
