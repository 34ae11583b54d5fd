/// <summary>
/// Reads a signed 16-bit remaining time after the header and writes it straight into
/// LoopTaskManager's m_lptData.m_remainTime. The value ranges from -32768 to 32767 and replaces the
/// previous one.
/// </summary>
public class RecvLoopTaskTimeMsg : NetMsg
{
    private short remaintime;

    public RecvLoopTaskTimeMsg()
    {
        m_ID = 808;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LoopTaskManager.Get().m_lptData.m_remainTime = this.remaintime;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            UnFormatHead();
            this.remaintime = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
