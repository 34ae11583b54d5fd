/*
 * Reads a one-byte goods result. Success shows one dictionary text and not enough money shows
 * another; every other result shows nothing. Only the failure call passes a second argument, 0, to
 * Add.
 */
using UnityEngine;
using Games.GlobeDefine;
 
public class RecvBuyGoodsMsg : NetMsg
{
    private byte m_byErr;
    
    public RecvBuyGoodsMsg()
    {
        m_ID = 768;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvBuyGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data,Index,Cnt);
        
        if (m_byErr == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_SUCCESS))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10052));  
        }
        else if (m_byErr == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_NOT_ENOUGH_MONEY))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20008),0);  
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_byErr = UnFormatByte();
        EndUnFormat();
    }

}
