/*
 * Handles a recruit result: it reads a partner ID and a result byte. Only when the byte is 1 does
 * it show dictionary text 10063 as a floating message and pass the ID to
 * GeneralManager.RecvZhaoMu. Any other value does nothing after parsing.
 */
using UnityEngine;

public class RecvPartnerZhaoMuMsg : NetMsg
{
    int m_iPartnerId;// 宠物ID
    byte m_err = 0;
    public RecvPartnerZhaoMuMsg()
    {
        m_ID = 875;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        RecvPartnerZhaoMuMsg msg = new RecvPartnerZhaoMuMsg();
        return msg;
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_err == 1)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10063),0);
            GeneralManager.Get().RecvZhaoMu(m_iPartnerId);
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_iPartnerId = UnFormatInt();// 宠物ID
        m_err = UnFormatByte();

        EndUnFormat();
    }
}
