/// <summary>
/// Requests a shop purchase. The body puts m_Index first, then the goods ID and the quantity, all
/// as ints.
/// </summary>
public class SendBuyShopGoodsMsg : NetMsg
{

	public int m_iGoodsId;
	public int m_iNum;
	/// <summary>
	/// Starts at 1 and is sent with that value unless the caller changes it before formatting.
	/// </summary>
	public int m_Index = 1; //  默认为1

	public SendBuyShopGoodsMsg()
	{
		m_ID     = 813;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new SendBuyShopGoodsMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();

		NetMsg.FormatInt(m_Index);
		NetMsg.FormatInt(m_iGoodsId);
		NetMsg.FormatInt(m_iNum);

		return NetMsg.EndFormat();
	}
}
