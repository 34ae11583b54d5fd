/// <summary>
/// Reads one byte after the header into the acceptable field. Execute parses the message and stops
/// there, leaving the value stored on this instance.
/// </summary>
public class RecvLoopTaskStateMsg : NetMsg
{
    private byte acceptable;

    public RecvLoopTaskStateMsg()
    {
        m_ID = 804;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);


    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            UnFormatHead();
            this.acceptable = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
