/// <summary>
/// Reads a 16-bit error code after the header and turns it into an on-screen flow message through
/// ScreenFlowWordMgr. A code that matches none of the five RECVLOOPTASKFAIL cases falls to default
/// and shows nothing.
/// </summary>
public class RecvLoopTaskFailMsg : NetMsg
{
    private short errorid;

    public RecvLoopTaskFailMsg()
    {
        m_ID = 811;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskFailMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        switch (this.errorid)
        {
            case (short)GameDefine.RECVLOOPTASKFAIL.RECVLOOPTASKFAIL_NOTIME:
                ScreenFlowWordMgr.Get().Add(10122);
                break;
            case (short)GameDefine.RECVLOOPTASKFAIL.RECVLOOPTASKFAIL_MAXCOUNT:
                // Only this case builds its own string. It fetches dictionary text 10123, fills
                // its format placeholders with the finish limit from LoopTaskManager, then adds
                // the result with a second argument of 0.
                string str = GameUI.Get().GetDicText(10123);
                str = string.Format(str, LoopTaskManager.Get().m_lptData.m_finishLimit);
                ScreenFlowWordMgr.Get().Add(str, 0);
                break;
            case (short)GameDefine.RECVLOOPTASKFAIL.RECVLOOPTASKFAIL_NOCONDI:
                ScreenFlowWordMgr.Get().Add(10124);
                break;
            case (short)GameDefine.RECVLOOPTASKFAIL.RECVLOOPTASKFAIL_NOGOLD:
                // The gold case uses the manager's dedicated YuanBaoBuZu message instead of a text
                // id.
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case (short)GameDefine.RECVLOOPTASKFAIL.RECVLOOPTASKFAIL_ONLYYELLOW:
                ScreenFlowWordMgr.Get().Add(10125);
                break;
            default: break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            UnFormatHead();
            this.errorid = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
