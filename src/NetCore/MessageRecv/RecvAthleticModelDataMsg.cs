/*
 * Decodes a list of athletics honour entries and feeds the top three grades into
 * AthleticsHonourManager's model data. For each entry, UnFomatMsg builds a DataGeneral (GUID,
 * m_iPro, gender, equipment, wing) and a cell with type, grade, name and a guid string. It records
 * the local player's grade and passes grades 1–3 to AddReplaceDeleteData. Execute then sorts the
 * model data and switches the texture state off.
 */
using UnityEngine;
using Games.GlobeDefine;

public class RecvAthleticModelDataMsg : NetMsg
{
    public RecvAthleticModelDataMsg()
    {
        m_ID = 1020;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvAthleticModelDataMsg();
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
        DataGeneral tempData;
        AthleticsHonourModelCellData cellData;
        // The count is a single byte, so a packet holds at most 255 entries.
        byte count = NetMsg.UnFormatByte();
        for (int i = 0; i < count; i++)
        {
            cellData = new AthleticsHonourModelCellData();
            tempData = new DataGeneral();
            tempData.m_i64MasterGUID = UnFormatInt64();
            tempData.m_iPro = NetMsg.UnFormatByte();
            tempData.m_Gender = NetMsg.UnFormatByte();
            cellData.m_PlayerGuid = tempData.m_i64MasterGUID;
            cellData.m_PlayerType = (AthleticsPlayerType)NetMsg.UnFormatInt();
            cellData.m_PlayerHonourGrade = NetMsg.UnFormatShort();

            // The grade is 1-based and m_Index is 0-based: grade 1 gives index 0, grade 3 gives
            // index 2.
            cellData.m_Index = cellData.m_PlayerHonourGrade - 1;
            cellData.m_PlayerName = NetMsg.UnFormatString();

            short EquipCount = NetMsg.UnFormatShort();
            cellData.m_FightPlayerGuidStr = NetMsg.UnFormatString();
            // SetPlayerType runs on the type read earlier, and its result replaces that type.
            cellData.m_PlayerType = cellData.SetPlayerType(cellData.m_PlayerType);
            // Each slot is an int id followed by a short strengthening level. Both are read even
            // when the id is 0 to keep the read position aligned, but id 0 adds no item.
            for (short j = 0; j < EquipCount; j++)
            { 
               int EquipID = NetMsg.UnFormatInt();
               short stren = NetMsg.UnFormatShort();
               if (EquipID != 0)
               {
                   Item tempGoods = Item.GetItem(EquipID, 0);
                   tempGoods.attribute_equ.intensifyLevel = stren;
                   tempData.m_EquipList.Add(tempGoods);
               }
            }
            
            // The wing id comes after all equipment slots.
            tempData.m_iWingId = NetMsg.UnFormatInt();

            // The static m_MeHonourGrade changes only when the entry is the local player;
            // otherwise it keeps its previous value.
            if (cellData.m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                AthleticsHonourCellBaseData.m_MeHonourGrade = cellData.m_PlayerHonourGrade;
            }
            cellData.m_PlayerDataGeneral = tempData;
           
            // Entries outside grades 1–3 are decoded but not stored.
            if (cellData.m_PlayerHonourGrade >= 1 && cellData.m_PlayerHonourGrade <= 3)
            {
                AthleticsHonourManager.Get().AddReplaceDeleteData(cellData,AthleticsHonourManager.Get().m_ModelDatas);
            }
        }

        NetMsg.EndUnFormat();
    }

    void DealMsg()
    {
        AthleticsHonourManager.Get().SortModelData();
        AthleticsHonourManager.Get().ChangeModelTextureState(false);
    }
}
