/// <仙宫兑换物品 1004>
public class SendSkyExchangeItemMsg : NetMsg
{
    public int iItemIndex;
    public int iItemCount;
    public SendSkyExchangeItemMsg()
    {
        m_ID = 1004;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // The item index and then the count each go out as an int after the header of request
        // 1004.
        NetMsg.FormatInt(iItemIndex);
        NetMsg.FormatInt(iItemCount);
        return NetMsg.EndFormat();
    }
}
