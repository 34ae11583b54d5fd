/// <summary>
/// Sends the byte quality after the message head, written through FormatInt so it goes out widened
/// to an int.
/// </summary>
public class SendAcceptSkyTaskMsg : NetMsg
{

    public byte quality;
    public SendAcceptSkyTaskMsg()
    {
        m_ID = 1025;
        m_MsgLen = 0;
        m_Secret = 123;
 
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt(quality);
        return NetMsg.EndFormat();
    }

}
