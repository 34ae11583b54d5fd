/*
 * Handles the buyback result: an error byte followed by the goods' 64-bit GUID. Success passes the
 * number 10088 straight to ScreenFlowWordMgr.Add rather than looked-up text. Not enough money
 * shows dictionary text 20008, and other codes show nothing.
 */
using UnityEngine;
using Games.GlobeDefine;

public class RecvBuybackGoodsMsg : NetMsg
{
    private byte m_byErr;
    private long m_i64GoodsGUID;

    public RecvBuybackGoodsMsg()
    {
        m_ID = 770;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvBuybackGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    { 
        UnFomatMsg(Data, Index,Cnt);

        if (m_byErr == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_SUCCESS))
        {
            ScreenFlowWordMgr.Get().Add(10088);
        }
        else if(m_byErr == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_NOT_ENOUGH_MONEY))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20008),0);
        }

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_byErr = UnFormatByte();
        m_i64GoodsGUID = UnFormatInt64();
        EndUnFormat();
    }

   
}
