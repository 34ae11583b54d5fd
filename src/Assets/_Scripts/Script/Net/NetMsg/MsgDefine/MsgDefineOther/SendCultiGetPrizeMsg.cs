/// <summary>
/// Sends the head and then the private byte i, which is never assigned here, so it is always 0.
/// </summary>
public class SendCultiGetPrizeMsg : NetMsg
{
    byte i;
    public SendCultiGetPrizeMsg()
    {
        m_ID = 845;
        m_MsgLen = 0;
        m_Secret = 123;


    }


    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(i);

        return NetMsg.EndFormat();
    }

}
