/// <summary>
/// Claims the award for m_VipLv, written as a single int after the head. Clone gives a new message
/// with the level reset to 0.
/// </summary>
public class SendGetVipAwardMsg : NetMsg
{
    public int m_VipLv;

    public SendGetVipAwardMsg()
    {
        m_ID = 836;
        m_MsgLen = 0;
        m_Secret = 111;
    }
    public override NetMsg Clone()
    {
        return new SendGetVipAwardMsg();
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt(m_VipLv);
        return NetMsg.EndFormat();
    }
}
