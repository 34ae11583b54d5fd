/// <summary>
/// Sends the byte type after the message head to join. Clone returns a new message with type reset
/// to 0.
/// </summary>
public class SendHellJoinHuoDongMsg : NetMsg
{
    public byte type;

    public SendHellJoinHuoDongMsg()
    {
        m_ID = 1030;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new SendHellJoinHuoDongMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(type);

        return NetMsg.EndFormat();
    }
}
