/*
 * Reads an error byte, an index byte and an int amount into fields, then reacts to the error.
 * RECV_MALLMONEY_ERROR hides the WishPoolManager view and shows YuanBaoBuZu, and RECV_FAIL shows
 * flow word 20002. Other codes show no message.
 */
using UnityEngine;
//祈福领取奖励
public class RecvNM_RECV_WISHREWARD : NetMsg
{
    EMERRORMSG m_ErrorCode;
    byte m_CurIndex;
    int m_NetGePayYuanBaoNum;
    public RecvNM_RECV_WISHREWARD()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_WISHREWARD;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_WISHREWARD();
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
        // The byte is cast straight to EMERRORMSG, so a value matching none of the three branches
        // falls through with no effect. The other two fields are still read first, keeping the
        // body fully consumed.
        m_ErrorCode = (EMERRORMSG)UnFormatByte();
        m_CurIndex = UnFormatByte();
        m_NetGePayYuanBaoNum = UnFormatInt();//该元宝是该箭支的
        
        if (m_ErrorCode == EMERRORMSG.RECV_MALLMONEY_ERROR)//元宝不够
        {
            WishPoolManager.Get().Show(false);
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else if (m_ErrorCode == EMERRORMSG.RECV_FAIL)//祈福次数不够
        {
            ScreenFlowWordMgr.Get().Add(20002);
        }
        else if (m_ErrorCode == EMERRORMSG.RECV_SUCCESS)//服务器确认通过
        {

        }
    }
}
