/*
 * Rebuilds GeneralManager's m_PointList and m_PointListLv from four int pairs, keyed by slot index
 * 0 to 3, then asks AttackPowerChangeManager to update team data.
 */
using UnityEngine;

public class RecvPointsMsg : NetMsg
{
    long m_roleGUID;
    public RecvPointsMsg()
    {
        m_ID = 1044;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        RecvPointsMsg msg = new RecvPointsMsg();
        return msg;
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
		AttackPowerChangeManager.Get().UpdateTeamData();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Both collections are cleared first, so the Add calls with keys 0 to 3 always start from
        // empty.
        GeneralManager.Get().m_PointList.Clear();
        GeneralManager.Get().m_PointListLv.Clear();
        m_roleGUID = UnFormatInt64();                      // 角色id
        for (int i = 0; i < 4; i++)
        {
            int guid = UnFormatInt();
            int point = UnFormatInt();
            GeneralManager.Get().m_PointList.Add(i, guid);
            GeneralManager.Get().m_PointListLv.Add(i, point);
        }
        EndUnFormat();
    }
}
