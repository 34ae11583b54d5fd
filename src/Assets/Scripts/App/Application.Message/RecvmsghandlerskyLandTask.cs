/// <summary>
/// Receives the count of finished sky-land tasks as one byte and stores it in SkyTaskManager's
/// data, calling UpdateSkyTask only when the value changes. With 3 stored, a packet of 4 refreshes
/// the tasks, while a packet of 3 only stores the same value again.
/// </summary>
public class RecvSkyTaskCountMsg : NetMsg
{
    private byte count;
    public RecvSkyTaskCountMsg()
    {
        m_ID = (int)MsgID.MSG_SKY_TASKCOUNT;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyTaskCountMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (SkyTaskManager.Get().m_skyData.m_finishedCount != count)
        {
            SkyTaskManager.Get().m_skyData.m_finishedCount = count;
            SkyTaskManager.Get().UpdateSkyTask();
        }
        else
        {
            SkyTaskManager.Get().m_skyData.m_finishedCount = count;
        }

    }


    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        count = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
