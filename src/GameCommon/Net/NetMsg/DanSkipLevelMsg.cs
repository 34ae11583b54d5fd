/// <客户端：快捷跳关（使用仙元）1041>
public class SendRecvDanSkipLevelMsg : NetMsg
{
    byte error;

    public SendRecvDanSkipLevelMsg()
        : base()
    {
        m_ID = 1041;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        // The outgoing payload is always the constant byte 1; the class has no field to vary it.
        NetMsg.FormatByte(1);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new SendRecvDanSkipLevelMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt) //需要重载，某些msg没有execute，但重载后可以Clone
    {
        this.UnFomatMsg(Data, Index, Cnt);
        this.DealMsg();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) //解析数据包
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // The reply is one error byte after the header, and DealMsg maps it to a screen message.
        this.error = NetMsg.UnFormatByte(); 
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// An error of 2 calls YuanBaoBuZu, and 1 shows flow word 10179. Every other value, including
    /// 0, shows flow word 10142.
    /// </summary>
    public void DealMsg()
    {
        if (error == 2)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else if (error == 1)
        {
            ScreenFlowWordMgr.Get().Add(10179);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(10142);
        }
    }
}
