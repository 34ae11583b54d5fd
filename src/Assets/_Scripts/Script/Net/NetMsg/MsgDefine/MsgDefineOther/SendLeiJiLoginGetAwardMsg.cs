/// <summary>
/// Claims the award for m_Day, sent as one byte after the head. Clone returns a new message with
/// the day reset to 0.
/// </summary>
public class SendLeiJiLoginGetAwardMsg : NetMsg
{
    public byte m_Day;

    public SendLeiJiLoginGetAwardMsg()
    {
        m_ID = 1094;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new SendLeiJiLoginGetAwardMsg();
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(m_Day);
        return NetMsg.EndFormat();
    }
}
