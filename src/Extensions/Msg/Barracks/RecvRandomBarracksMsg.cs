/*
 * Reads a barracks number and an ingot count, then reports both to
 * BarracksManager.JoinBarracksSucceed. The parse has to come first because that call uses the
 * fields it sets.
 */
using System;

public class RecvRandomBarracksMsg:NetMsg
{
    public RecvRandomBarracksMsg()
    {
        m_ID = 776;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvRandomBarracksMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        BarracksManager.Get().JoinBarracksSucceed(m_barracksId, m_YuanBaoCnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_barracksId = UnFormatByte();                 // 兵营号
        m_YuanBaoCnt = UnFormatInt();               // 元宝数量
        EndUnFormat();
    }

    /// <summary>
    /// These are set only by UnFomatMsg and hold the values from the last parse.
    /// </summary>
    private byte m_barracksId;
    private int m_YuanBaoCnt;
}
