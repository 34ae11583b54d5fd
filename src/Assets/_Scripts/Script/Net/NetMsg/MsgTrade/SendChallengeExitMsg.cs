/// <summary>
/// Leaves a challenge by sending the byte ty after the head. Clone returns a new message with ty
/// reset to 0.
/// </summary>
public class SendChallengeExitMsg : NetMsg
{
    public byte ty;

    public SendChallengeExitMsg()
    {
        m_ID = 925;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendChallengeExitMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(ty);

        return NetMsg.EndFormat();
    }
}
