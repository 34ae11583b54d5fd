/*
 * Receives the map entry cost and the list of maps the player may enter. UnFomatMsg reads a count
 * followed by that many records of scene, score, entry count and area type. Execute sets the cost
 * and registers each map with MapManager. If m_LastAvailabeArea is 0, the first map seeds it;
 * afterwards it rises to any higher area type from 1 to 4.
 */
using System;
using System.Net.Sockets;

public class RecvValidMapListMsg : NetMsg
{
    private int m_EnterCost;
    private int m_Num;
    private MapNationStruct[] m_MapIDList;
    public RecvValidMapListMsg()
    {
        m_ID = 779;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return (new RecvValidMapListMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MapManager.Get().SetEnterCost(m_EnterCost);
        foreach (MapNationStruct ms in m_MapIDList)
        {
            MapManager.Get().SetValidMap(ms);
            if (MapManager.Get().m_LastAvailabeArea == 0)
            {
                MapManager.Get().m_LastAvailabeArea = ms.m_AreaType;
            }
            // Example starting from 0 with areas 2, 5, 3: area 2 seeds the value, 5 is outside 1
            // to 4, and 3 raises it to 3.
            if (ms.m_AreaType > 0 && ms.m_AreaType < 5 && ms.m_AreaType > MapManager.Get().m_LastAvailabeArea)
            {
                MapManager.Get().m_LastAvailabeArea = ms.m_AreaType;
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_EnterCost = NetMsg.UnFormatInt();
        m_Num = NetMsg.UnFormatInt();
        // A count of 0 gives an empty array, so Execute then only sets the entry cost.
        m_MapIDList = new MapNationStruct[m_Num];
        for (int i = 0; i < m_Num; i++)
        {
            m_MapIDList[i].m_SceneID = NetMsg.UnFormatInt();
            m_MapIDList[i].m_Score = NetMsg.UnFormatByte();
            m_MapIDList[i].m_EnterTimes = NetMsg.UnFormatInt();
            m_MapIDList[i].m_AreaType = NetMsg.UnFormatByte();
        }
        NetMsg.EndUnFormat();
    }
}
