/// <summary>
/// Reads the one-byte result of a death-revive request and reacts to it. Code 0 closes both pop-up
/// boxes, codes 1 to 3 each show a shortage message, and any other value does nothing.
/// </summary>
public class RecvMeReliveMsg : NetMsg
{
    private byte m_err;

    public RecvMeReliveMsg()
    {
        m_ID = 791;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvMeReliveMsg();
    }


    /// <summary>
    /// 发送:死亡复活请求 
    /// 1（原地复活） | 2 （回城复活）  |  3 神将复活
    
    /// 接收:死亡复活请求的反馈
    /// 0 正确 | 1 元宝不足）  |2 铜钱不足|3 道具不足

    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Index"></param>
    /// <param name="Cnt"></param>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (m_err == 0)
        {

            Popbox2Manager.Get().Show(false);
            //伤了怪 可能还有这个面板
			Popbox1Manager.Get().Show( false );


        }
        else if (m_err == 1)
        {
            // Code 1 uses the dedicated gold-shortage message, while codes 2 and 3 show dictionary
            // texts 34025 and 16005 with a second argument of 0.
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
        }
        else if (m_err == 2)
        {	
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34025), 0);
        }
        else if (m_err == 3)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(16005), 0);
        }

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_err = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
