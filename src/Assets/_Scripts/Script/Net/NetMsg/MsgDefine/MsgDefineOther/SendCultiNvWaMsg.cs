/// <summary>
/// Sends the message head followed by the private byte i; this class leaves it at 0.
/// </summary>
public class SendCultiNvWaMsg : NetMsg
{
    byte i;
    public SendCultiNvWaMsg()
    {
        m_ID = 844;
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
