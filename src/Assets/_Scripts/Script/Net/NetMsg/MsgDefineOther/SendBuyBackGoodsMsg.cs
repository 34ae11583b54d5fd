/// <summary>
/// Buys back goods by sending m_s64GoodsGUID as a string, not a number, after the message head.
/// </summary>
public class SendBuyBackGoodsMsg : NetMsg
{
    
    public string m_s64GoodsGUID;


    public SendBuyBackGoodsMsg()
    {
        m_ID = 187;
        m_MsgLen = 0;
        m_Secret = 111;


    }
    public override NetMsg Clone()
    {
        return new SendBuyBackGoodsMsg();
    }


    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatString(m_s64GoodsGUID);

        return NetMsg.EndFormat();
    }

}
