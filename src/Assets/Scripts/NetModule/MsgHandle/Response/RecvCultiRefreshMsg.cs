/*
 * Reports the result of a cultivation refresh. A tip is chosen by errorID, then the refresh count
 * and cultivation id are passed to CultivateManager.RefreshInfo.
 */
using UnityEngine;
using LanlaLin;

public class RecvCultiRefreshMsg : NetMsg
{
    private byte errorID; //0 成功，1 已经洗经成功，无须洗经 2 当前修仙状态无法洗经 3 元宝不足 4 洗经物品不足 5 今日已洗经3次，无法再洗 6 内部错误
    private int refreshTimes;
    private int cultivateID;
    public RecvCultiRefreshMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CULTIVATE_REFRESH_RET;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultiRefreshMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (errorID)
        {
            case 0:
                break;
            case 1:
                ScreenFlowWordMgr.Get().Add(10109);
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add(10110);
                break;
            case 3:
                // Code 3 uses the YuanBaoBuZu helper rather than a text id.
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case 4:
                ScreenFlowWordMgr.Get().Add(10111);
                break;
            case 5:
                ScreenFlowWordMgr.Get().Add(10112);
                break;
            case 6:
                break;
        }
        // Runs after the switch for every code, including failures, so the panel always receives
        // the values the server sent.
        CultivateManager.Get().RefreshInfo(refreshTimes, cultivateID);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        errorID = UnFormatByte();
        // refreshTimes and cultivateID are read for every code.
        refreshTimes = UnFormatInt();
        cultivateID = UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
