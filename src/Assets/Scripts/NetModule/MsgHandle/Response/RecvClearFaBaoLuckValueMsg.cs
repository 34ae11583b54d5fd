/*
 * Acts on a header-only message. It sets m_LuckValue to zero on each non-null entry of
 * FaBaoManager's m_FaBaoList and, if the board is open, tells it to clear its displayed luck
 * values.
 */
using UnityEngine;
using LanlaLin;

public class RecvClearFaBaoLuckValueMsg : NetMsg
{

    public RecvClearFaBaoLuckValueMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CLEAR_FABAO_LUCK_VALUE_RET;

        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvClearFaBaoLuckValueMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (FaBaoManager.Get().m_FaBaoList.Count > 0)
        {
            foreach (ItemFaBaoShow itemFabao in FaBaoManager.Get().m_FaBaoList)
            {
                // Null entries in the list are skipped rather than breaking the loop.
                if (itemFabao == null)
                    continue;
                itemFabao.m_LuckValue = 0;
            }
        }
        if(FaBaoManager.Get().m_Broad!=null)
        {
            FaBaoManager.Get().m_Broad.ClearLuckVaLue();            
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        NetMsg.EndUnFormat();
    }
}
