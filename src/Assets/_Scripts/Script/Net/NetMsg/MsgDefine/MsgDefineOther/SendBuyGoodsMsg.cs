/// <summary>
/// Requests a purchase. After the head it writes the goods ID as a string, the quantity as an int
/// and the shop index as a byte, in that order.
/// </summary>
public class SendBuyGoodsMsg : NetMsg
{

    public string m_sGoodsId;
    public int m_iNum;
	public byte m_iShopIndex;


    public SendBuyGoodsMsg()
    {
        m_ID = 185;
        m_MsgLen = 0;
        m_Secret = 111;
 
    }
	public override NetMsg Clone()
	{
		return new SendBuyGoodsMsg();
	}



    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatString(m_sGoodsId);
        NetMsg.FormatInt(m_iNum);
		NetMsg.FormatByte(m_iShopIndex);

        return NetMsg.EndFormat();
    }

}
