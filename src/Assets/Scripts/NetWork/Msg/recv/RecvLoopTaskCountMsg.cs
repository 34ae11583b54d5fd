/// <summary>
/// Reads one byte after the header as the finished count and passes it to
/// LoopTaskManager.UpdateFinishCount, so the value can only range from 0 to 255.
/// </summary>
public class RecvLoopTaskCountMsg : NetMsg
{
    private byte count;

    public RecvLoopTaskCountMsg()
    {
        m_ID = 812;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskCountMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LoopTaskManager.Get().UpdateFinishCount(this.count);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            UnFormatHead();
            this.count = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
