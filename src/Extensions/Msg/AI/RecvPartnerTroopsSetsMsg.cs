/*
 * Replaces the local player's m_GeneralArrangeList with four troop positions from the payload. It
 * then refreshes the arrangement board if it is open and recalculates attack power. Because the
 * list is cleared before reading, each parse leaves exactly this message's four values in payload
 * order.
 */
using UnityEngine;

public class RecvPartnerTroopsSetsMsg : NetMsg
{
    public RecvPartnerTroopsSetsMsg()
    {
        m_ID = 767;
        m_MsgLen = 0;
        m_Secret = 111;
    }
    public override NetMsg Clone()
    {
        RecvPartnerTroopsSetsMsg msg = new RecvPartnerTroopsSetsMsg();
        return msg;
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The board refresh runs after parsing, so it sees the new list.
        if (GeneralManager.Get().m_Broad != null&&GeneralManager.Get().m_Broad.gameObject.active)
        {
            GeneralManager.Get().m_Broad.ChangeArrangeInfo();
        }
        AttackPowerChangeManager.Get().AttackPowerChange();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Clear();
        for (int i = 0; i < 4; i++)
        {
            int iTroopsPos = UnFormatInt();                      // 阵位号
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Add(iTroopsPos);
            
        }
        EndUnFormat();
    }
}
