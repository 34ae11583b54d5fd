/*
 * Receives the remaining time for SetTenRemainTime and hands it to WishPoolManager during parsing;
 * DealMsg has an empty body.
 */
using UnityEngine;

public class RecvTenWishRemainTimeMsg : NetMsg 
{
    public RecvTenWishRemainTimeMsg()
    {
        m_ID = 1185;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvTenWishRemainTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        int iTime = NetMsg.UnFormatInt();
        // The value is applied inside UnFomatMsg, before EndUnFormat, rather than in Execute.
        WishPoolManager.Get().SetTenRemainTime(iTime);
        NetMsg.EndUnFormat();
    }

    private void DealMsg()
    {

    }
}
