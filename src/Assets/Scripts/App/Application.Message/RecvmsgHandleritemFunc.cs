/// <summary>
/// Receiver for the sale-goods reply: it reads a single error byte into m_byErr, and Execute does
/// nothing further, so the result is neither shown nor passed on.
/// </summary>
public class RecvSaleGoodsMsg : NetMsg
{
    private byte m_byErr;

    public RecvSaleGoodsMsg()
    {
        m_ID = ( int )MsgID.MSG_SALE_GOODS;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSaleGoodsMsg();
    }


    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }


    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        m_byErr = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
