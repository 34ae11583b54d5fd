/// <summary>
/// Sends the head plus one byte from the private field i, which keeps its default 0.
/// </summary>
public class SendCultiRefreshMsg : NetMsg
{
    byte i;
    public SendCultiRefreshMsg()
    {
        m_ID = 840;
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
