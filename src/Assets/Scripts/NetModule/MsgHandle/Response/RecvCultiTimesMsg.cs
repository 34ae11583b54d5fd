/*
 * Decodes one int of remaining cultivation times after the header and hands it to
 * CultivateManager.RemainTimes; nothing else is read or stored.
 */
using UnityEngine;
using LanlaLin;

public class RecvCultiTimesMsg : NetMsg
{
    private int remainTimes;
    public RecvCultiTimesMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CULTIVATE_TIMES_RET;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultiTimesMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        CultivateManager.Get().RemainTimes(remainTimes);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        remainTimes = UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
