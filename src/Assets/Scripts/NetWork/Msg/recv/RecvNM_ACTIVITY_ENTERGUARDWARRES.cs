/// <summary>
/// Handles the reply to a guard-war entry request. The result is acted on inside UnFomatMsg, so
/// Execute only calls it. The single result byte is cast to GuardWarEnterRes. Codes 1 to 4 each
/// show one flow-word message; 0 or any undefined value falls to default and shows nothing.
/// </summary>
public class RecvNM_ACTIVITY_ENTERGUARDWARRES : NetMsg
{
    public RecvNM_ACTIVITY_ENTERGUARDWARRES()
    {
        m_ID = 1111;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_ENTERGUARDWARRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }


    enum GuardWarEnterRes
    {
        GUARDWARENTERRES_FULL = 1,//人数超过上线
        GUARDWARENTERRES_TIMEISOVER = 2,//时间超限
        GUARDWARENTERRES_LEVELLIMITED = 3,//等级没有到11级
        GUARDWARENTERRES_OTHERERROR = 4,//其他错误
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Casting a byte to the enum never fails, so undefined values such as 5 reach the default
        // case.
        GuardWarEnterRes result = (GuardWarEnterRes)NetMsg.UnFormatByte();
        switch (result)
        {
            case GuardWarEnterRes.GUARDWARENTERRES_FULL:
                //弹出提示框窗口
                ScreenFlowWordMgr.Get().Add(12629);
                break;
            case GuardWarEnterRes.GUARDWARENTERRES_TIMEISOVER:
                ScreenFlowWordMgr.Get().Add(10155);
                break;
            case GuardWarEnterRes.GUARDWARENTERRES_LEVELLIMITED:
                ScreenFlowWordMgr.Get().Add(12628);
                break;
            case GuardWarEnterRes.GUARDWARENTERRES_OTHERERROR:
                ScreenFlowWordMgr.Get().Add(34011);
                break;
            default:
                break;
        }
        NetMsg.EndUnFormat();
    }
}
