//历练请求 174
public class SendTrainMsg:NetMsg
{
    public int iDestRoleId;
    public byte iDestRoleType;
    public int iSrcRoleId;
    public byte iIsSoul;

    public SendTrainMsg()
        : base()
    {
        m_ID = 174;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // The layout after the header is the int target role ID, the one-byte target role type,
        // the int source role ID, and then the one-byte iIsSoul flag.
        NetMsg.FormatInt(iDestRoleId);
        NetMsg.FormatByte(iDestRoleType);
        NetMsg.FormatInt(iSrcRoleId);
        NetMsg.FormatByte(iIsSoul);
        return NetMsg.EndFormat();
    }
}
