/// <summary>
/// Handles replies for the sky-land activity: an entry result, a remaining-time notice and an
/// exchange result. The two result handlers read one error byte and show a floating text chosen by
/// its code, staying silent for 0 and any unlisted code. The time handler stores a type and a time
/// value in SkyActivityCoverManager's data, recomputes its remaining-time display and updates the
/// main UI's sky state.
/// </summary>
public class RecvSkyEnterResultMsg : NetMsg
{
    private byte errorid;

    public RecvSkyEnterResultMsg()
    {
        m_ID = (int)MsgID.MSG_SKY_ENTER_RESULT;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyEnterResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (errorid)
        {
            case 0:
                break;
            case 1: //不在天梦幻境活动时间
                ScreenFlowWordMgr.Get().Add(10152);
                break;
            case 2: //队伍未达到等级
                ScreenFlowWordMgr.Get().Add(10153);
                break;
            case 3: //队长数据错误
                ScreenFlowWordMgr.Get().Add(10154);
                break;
            case 4: //队伍成员不足
                ScreenFlowWordMgr.Get().Add(10155);
                break;
            case 5:  //您所在区域没人了，快去天梦幻境排队吧
                ScreenFlowWordMgr.Get().Add(10156);
                // The scene change to 8100 is requested only while the current map type is
                // MAP_TYPE_SKY; elsewhere only the text is shown.
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
                {
                    GameMain.m_sGameMain.RequestChangeScene(8100, false);
                }
                break;
            case 6:  //暂时没有空闲的场景了，请稍后再试
                // Code 6 uses text 10142, the same id the exchange result uses for its code 5.
                ScreenFlowWordMgr.Get().Add(10142);
                break;
        }
    }


    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorid = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}


public class RecvSkyEnterTimeMsg : NetMsg
{
    private byte iType;
    private int iTime;

    public RecvSkyEnterTimeMsg()
    {
        m_ID = (int)MsgID.MSG_SKY_ENTER_TIME;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyEnterTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Both values are stored before UpdateRemainTime, so the recomputation uses this packet's
        // type and time.
        SkyActivityCoverManager.Get().m_Data.m_timetype = iType;
        SkyActivityCoverManager.Get().m_Data.m_remainTime = iTime;
        SkyActivityCoverManager.Get().UpdateRemainTime();
        MainManager.Get().SetSky();
    }


    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iType = NetMsg.UnFormatByte();
        iTime = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

public class RecvSkyExchangeItemResultMsg : NetMsg
{
    private byte errorid;

    public RecvSkyExchangeItemResultMsg()
    {
        m_ID = (int)MsgID.MSG_SKY_EXCHANGEITEM_RESULT;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyExchangeItemResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Only codes 1 and 5 show text here; every other code, including those the entry result
        // handles, is silent.
        switch (errorid)
        {
            case 0:
                break;
            case 1: //不在天梦幻境活动时间（0闭关时间）
                ScreenFlowWordMgr.Get().Add(10152);
                break;
            case 5:  //所需灵石不足
                ScreenFlowWordMgr.Get().Add(10142);
                break;
        }
    }


    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorid = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
