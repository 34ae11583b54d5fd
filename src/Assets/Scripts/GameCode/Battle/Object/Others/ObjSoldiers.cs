/*
 * Wraps a general's DataGeneral as a map object. CreateSoliders either refreshes a soldier already
 * known by its GUID, or builds, places and draws a new one. The getters answer ObjMonster's
 * queries from that data, with the general's rage standing in for its mana, and the board is
 * always blue.
 */
using System;
using UnityEngine;

// A partner (general) fighting on the map (RecvCreateSolidersMsg), or a general's model shown in a window.
public class ObjSoldiers : ObjMonster
{
    public DataGeneral m_GeneralData = new DataGeneral();

    public ObjSoldiers()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_SOLDIERs;
    }

    // Creates the soldier the server announced, or takes the new data if it is in sight already.
    public static void CreateSoliders(DataGeneral data)
    {
        // A soldier already in sight only takes the new data and npc type; its model and position
        // stay as they are.
        ObjSoldiers soldier = ObjManager.Get().GetObjByGUID(data.m_i64GeneralGUID) as ObjSoldiers;
        if (soldier != null)
        {
            soldier.m_GeneralData = data;
            soldier.m_MonsterData.m_NpcType = data.m_byNpcType;
            return;
        }
        soldier = new ObjSoldiers();
        soldier.m_GeneralData = data;
        soldier.m_MonsterData.m_GUID = data.m_i64GeneralGUID;
        soldier.m_MonsterData.m_NpcID = data.m_iGeneralId;
        soldier.m_MonsterData.m_NpcType = data.m_byNpcType;
        // Speed arrives scaled by 1024, e.g. 1536 gives 1.5.
        soldier.m_CurSpeedMag = data.m_iSpeed / 1024.0f;
        // Placed on the ground point under the server's position.
        soldier.SetBorn(soldier.GetHitPoint(new Vector3(data.m_iX, data.m_iY, data.m_iZ)));
        soldier.SetDirection(new Vector3(0, data.m_iDir, 0));
        // Init runs before the model and name are made.
        soldier.Init();

        Table table = TableManager.Get().GetTableFrom("general_main");
        string appearance = data.m_sModleName;
        float size = 1.0f;
        if (table != null)
        {
            string id = data.m_iGeneralId.ToString();
            string tableAppearance = table.GetIniData(id, "appearance");
            // The general_main cell overrides the server's model name unless it is null, empty or
            // "0"; modelSize works the same way, and size otherwise stays 1.
            if (tableAppearance != null && tableAppearance != "0" && tableAppearance != string.Empty)
            {
                appearance = tableAppearance;
            }
            string tableSize = table.GetIniData(id, "modelSize");
            if (tableSize != null && tableSize != "0" && tableSize != string.Empty)
            {
                size = (float)Convert.ToDouble(tableSize);
            }
        }
        soldier.CreateDraw(appearance, size);
        // The name board is made after the model.
        soldier.CreateName();
    }

    public override long GetGUID()
    {
        return m_GeneralData.m_i64GeneralGUID;
    }

    public override string GetName()
    {
        return m_GeneralData.m_sName;
    }

    public override short GetLevel()
    {
        return m_GeneralData.m_i16CurLevel;
    }

    public override int GetHp()
    {
        return m_GeneralData.m_iCurHp;
    }

    public override int GetMaxHp()
    {
        return m_GeneralData.m_iMaxHp;
    }

    public override void SetHp(int hp)
    {
        m_GeneralData.m_iCurHp = hp;
        // Same guard as for players: the board is left alone while the maximum is zero or less.
        if (m_BillBorad != null && m_GeneralData.m_iMaxHp > 0)
        {
            m_BillBorad.SetBlood(hp * 1.0f / m_GeneralData.m_iMaxHp);
        }
    }

    // a general's mana bar is its rage (Partner.cs)
    public override int GetCurMana()
    {
        return m_GeneralData.m_iCurAnger;
    }

    public override int GetCurAnger()
    {
        return m_GeneralData.m_iCurAnger;
    }

    public override void SetCurAnger(int curAnger)
    {
        m_GeneralData.m_iCurAnger = curAnger;
    }

    public override int GetMaxAnger()
    {
        return m_GeneralData.m_iMaxAnger;
    }

    public override BloodBarBoardManager.BloodBarType GetBoardType()
    {
        return BloodBarBoardManager.BloodBarType.BLUE;
    }

    public void ChangeWeapon(string name)
    {
        // Does nothing until the model exists.
        if (m_DrawObj != null)
        {
            m_DrawObj.ChangeWeapon(name);
        }
    }
}
