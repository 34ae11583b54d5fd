/// <发送卖出商品信息 188>
public class SendSaleGoodsMsg : NetMsg
{
    public string m_sGoodsGUID;//出售物品Guid
    public int m_iGoodsID;//出售ID
    public byte m_iShopIndex;//出售物品的类型索引
    public int m_Num;//出售个数

    public SendSaleGoodsMsg()
    {
        m_ID = 188;
        m_MsgLen = 0;
        m_Secret = 111;
    }

    public override NetMsg Clone()
    {
        return new SendSaleGoodsMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        // The layout is a string GUID, then the int goods ID, then the one-byte shop index, then
        // the int count. The receiver reads by position, so reordering these calls changes the
        // message.
        NetMsg.FormatString(m_sGoodsGUID);
        NetMsg.FormatInt(m_iGoodsID);
        NetMsg.FormatByte(m_iShopIndex);
        NetMsg.FormatInt(m_Num);
        return NetMsg.EndFormat();
    }
}
