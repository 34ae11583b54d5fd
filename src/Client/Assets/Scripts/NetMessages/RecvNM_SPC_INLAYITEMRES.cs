/*
 * Reads one result byte for a gem inlay request. RECV_SUCCESS shows flow word 24005 and sets
 * m_bInensifyNeedRefresh on the game data, and RECV_MALLMONEY_ERROR shows YuanBaoBuZu. Other codes
 * are ignored.
 */
using UnityEngine;

//镶嵌宝石回应
public class RecvNM_SPC_INLAYITEMRES : NetMsg
{
    private byte errorcode;

    public RecvNM_SPC_INLAYITEMRES(){
        m_ID = (int)NETMSGHEADDEFINE.SPC_INLAYITEMRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvNM_SPC_INLAYITEMRES();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (errorcode == (byte)EMERRORMSG.RECV_SUCCESS)
        { 
            ScreenFlowWordMgr.Get().Add(24005);
            //强化刷新宝石界面和强化属性
            GameMain.GetMe().m_Data.m_bInensifyNeedRefresh = true;
        }
        else if (errorcode == (byte)EMERRORMSG.RECV_MALLMONEY_ERROR)
        {
            //元宝不够
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Parsing fills errorcode before Execute branches on it, so Execute must call UnFomatMsg
        // first.
        errorcode = UnFormatByte();

        EndUnFormat();
    }
}
