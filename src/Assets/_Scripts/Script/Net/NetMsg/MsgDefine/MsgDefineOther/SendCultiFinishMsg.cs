/// <summary>
/// Sends the head plus the private byte i, which this class never sets, so the body is 0.
/// </summary>
public class SendCultiFinishMsg : NetMsg
{
    byte i;
    public SendCultiFinishMsg()
    {
        m_ID = 843;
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
