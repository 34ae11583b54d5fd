/// <summary>
/// Receives all four loop-task slots at once. UnFomatMsg reads four fixed records, each a task id
/// (int), a state (byte) and a quality (byte). Execute copies each record into a new LoopTaskAttr,
/// puts the four objects into slots 0 to 3 of the player's m_loopTaskList, and then calls
/// LoopTaskManager.UpdateAll and XunHuanNpcState(null) in that order.
/// </summary>
public class RecvLoopTaskMsg : NetMsg
{
    private int taskid1;
    private byte state1;
    private byte quality1;

    private int taskid2;
    private byte state2;
    private byte quality2;

    private int taskid3;
    private byte state3;
    private byte quality3;

    private int taskid4;
    private byte state4;
    private byte quality4;

    public RecvLoopTaskMsg()
    {
        m_ID = 806;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // New objects are built instead of editing the existing entries, so any code still holding
        // an old LoopTaskAttr keeps the previous values.
        LoopTaskAttr ltp1 = new LoopTaskAttr();
        ltp1.m_loopTaskID = this.taskid1;
        ltp1.m_taskState = this.state1;
        ltp1.m_taskQuality = this.quality1;

        LoopTaskAttr ltp2 = new LoopTaskAttr();
        ltp2.m_loopTaskID = this.taskid2;
        ltp2.m_taskState = this.state2;
        ltp2.m_taskQuality = this.quality2;

        LoopTaskAttr ltp3 = new LoopTaskAttr();
        ltp3.m_loopTaskID = this.taskid3;
        ltp3.m_taskState = this.state3;
        ltp3.m_taskQuality = this.quality3;

        LoopTaskAttr ltp4 = new LoopTaskAttr();
        ltp4.m_loopTaskID = this.taskid4;
        ltp4.m_taskState = this.state4;
        ltp4.m_taskQuality = this.quality4;

        // m_loopTaskList must already have at least four slots. All four are written before
        // UpdateAll runs, so it is called with every new value in place.
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[0] = ltp1;
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[1] = ltp2;
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[2] = ltp3;
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[3] = ltp4;
        LoopTaskManager.Get().UpdateAll();

        LoopTaskManager.Get().XunHuanNpcState(null);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            UnFormatHead();
            // Each record is 6 bytes (4+1+1), so the body after the header is 24 bytes, in slot
            // order 1 to 4.
            this.taskid1 = NetMsg.UnFormatInt();
            this.state1 = NetMsg.UnFormatByte();
            this.quality1 = NetMsg.UnFormatByte();

            this.taskid2 = NetMsg.UnFormatInt();
            this.state2 = NetMsg.UnFormatByte();
            this.quality2 = NetMsg.UnFormatByte();

            this.taskid3 = NetMsg.UnFormatInt();
            this.state3 = NetMsg.UnFormatByte();
            this.quality3 = NetMsg.UnFormatByte();

            this.taskid4 = NetMsg.UnFormatInt();
            this.state4 = NetMsg.UnFormatByte();
            this.quality4 = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
