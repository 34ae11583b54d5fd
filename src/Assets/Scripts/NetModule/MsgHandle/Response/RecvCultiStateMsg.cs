/*
 * Decodes a one-byte cultivation state after the header and passes it unchanged to
 * CultivateManager.UpdateCultiState. Clone returns a new, undecoded instance.
 */
using UnityEngine;
using LanlaLin;

public class RecvCultiStateMsg : NetMsg
{
    private byte state;//修仙状态，0为修仙结束，1为开始修仙
    public RecvCultiStateMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CULIVATE_STATE_RET;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultiStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        CultivateManager.Get().UpdateCultiState(state);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        state = UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
