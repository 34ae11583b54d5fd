using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Reads the LHSL map list and passes it to LunHuiShiLianManager.UpdateMapInfo. The message holds
/// an int count and a role id, then a map id and a state byte for each map.
/// </summary>
public class RecvLHSLMapListInfoMsg : NetMsg
{
    int iMapCount;
    long iRoleId;

    List<FuBenDetail> m_List = new List<FuBenDetail>();
    public RecvLHSLMapListInfoMsg()
    {
        m_ID = 1060;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLMapListInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        LunHuiShiLianManager.Get().UpdateMapInfo(m_List);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        // A count of zero or less skips the loop, so the manager receives whatever the list
        // already holds.
        iMapCount = NetMsg.UnFormatInt();
        iRoleId = NetMsg.UnFormatInt64();

        for (int i = 0; i < iMapCount; i++)
        {
            FuBenDetail detail = new FuBenDetail();
            // The third map read (i = 2) gets m_fbid 3, so ids come from read order rather than
            // from the message.
            detail.m_fbid = i + 1; //客户端程序的索引由1开始
            detail.m_fbmapid = NetMsg.UnFormatInt();
            detail.m_fbstate = (TeamWorkMapState)NetMsg.UnFormatByte();
            m_List.Add(detail);
        }

        NetMsg.EndUnFormat();
    }
}
