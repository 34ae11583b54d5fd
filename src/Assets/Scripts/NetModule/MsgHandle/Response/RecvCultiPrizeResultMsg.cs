/*
 * Reacts to a cultivation prize claim. Code 0 tells CultivateManager the prize was taken, code 1
 * shows tip 20008, and code 2 or any other value does nothing.
 */
using UnityEngine;
using LanlaLin;

public class RecvCultiPrizeResultMsg : NetMsg
{
    private byte errorID;  // 0 成功   1 物品栏空间不足  2 内部错误
    public RecvCultiPrizeResultMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CULTIVATE_PRIZE_RESULT_RET;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultiPrizeResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (errorID)
        {
            case 0:
                CultivateManager.Get().GetPrizeSuccess();
                break;
            case 1:
                ScreenFlowWordMgr.Get().Add(20008);
                break;
            case 2:
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The reply carries only this byte after the header.
        errorID = UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
