/*
 * Handles the shop purchase result byte. Success shows one text. Not enough money and not enough
 * original cost each show their own text with the extra 0 argument. Any other result produces no
 * message.
 */
using UnityEngine;
using Games.GlobeDefine;
public class RecvBuyShopGoodsMsg : NetMsg
{
    private byte m_Err;

    public RecvBuyShopGoodsMsg()
    {
        m_ID = 814;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvBuyShopGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_Err == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_SUCCESS))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10052));  
        }
        else if (m_Err == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_NOT_ENOUGH_MONEY))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20008),0);  
        }
        else if (m_Err == (byte)(GameDefine_Globe.GOODSOP_RESULT.GOODSOP_RESULT_NOT_ENOUGH_ORIGINALCOST))
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10053),0);  
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Err = UnFormatByte();
        EndUnFormat();
    }
}
