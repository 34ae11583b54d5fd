/*
 * Builds a DataGeneral from a soldier-creation message and passes it to
 * ObjSoldiers.CreateSoliders. The call is made directly, or through a PlantMonsterCommond when the
 * local player's m_IsFirstDispatch is 1. UnFomatMsg fills m_data field by field in exact wire
 * order: ids and type, speed, position, state, combat stats, four cooperate flags and five
 * equipment slots.
 */
using UnityEngine;
using LanlaLin;

public class RecvCreateSolidersMsg : NetMsg
{
    private Vector3 m_BPos = Vector3.zero;
    private DataGeneral m_data = new DataGeneral();


    public RecvCreateSolidersMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CREATE_SOLDIERS;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCreateSolidersMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch == 1)
        {
            new PlantMonsterCommond(new PlantMonsterFunc(ObjSoldiers.CreateSoliders), 3, m_data);
        }
        else
        {
            ObjSoldiers.CreateSoliders(m_data);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        long tempGuid = UnFormatInt64();
        long tempOwnerId = UnFormatInt64();
        byte tempNpcType = UnFormatByte();
        int tempDefIndex = UnFormatInt();
        // When the guid differs from the current helpful partner, the owner is the local player
        // and the def index is known, m_data becomes the existing m_GeneralDic entry. Every field
        // written below then updates that shared entry in place; otherwise the fresh DataGeneral
        // is filled.
        if (tempGuid != HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid && GameMain.m_sGameMain.m_Me.GetGUID() == tempOwnerId)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(tempDefIndex))
            {
                m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[tempDefIndex];
            }
        }
        m_data.m_i64GeneralGUID = tempGuid;
        m_data.m_i64MasterGUID = tempOwnerId;

        m_data.m_byNpcType = tempNpcType;
        m_data.m_iGeneralId = tempDefIndex;
        m_data.m_iSpeed = UnFormatInt();
        // Positions arrive as ints scaled by 1024, and X and Z are also offset by half the scene
        // size. Example: scene size x 200 and raw X 153600 give 153600 / 1024 - 100 = 50.
        float iRadius = (float)0.5 * GameMain.m_sGameMain.m_SceneSize.x;
        float iHeight = (float)0.5 * GameMain.m_sGameMain.m_SceneSize.z;
        float tempX = UnFormatInt();
        float tempZ = UnFormatInt();
        // The wire order here is X, Z, then Y.
        float tempY = UnFormatInt();
        m_data.m_iX = tempX / 1024 - iRadius;
        m_data.m_iZ = tempZ / 1024 - iHeight;
        m_data.m_iY = tempY / 1024;
        m_data.m_iDir = UnFormatInt();
        m_data.m_ReliveTime = UnFormatInt();

        m_data.m_AiState = UnFormatInt();
        m_data.m_iIndex = UnFormatInt();
        m_data.m_iSpecialWeaponId = UnFormatInt();
        m_data.m_byIsArrange = UnFormatByte();
        m_data.m_byIsZhaoMu = UnFormatByte();

        m_data.m_sName = UnFormatString();
        m_data.m_sMasterName = UnFormatString();
        m_data.m_iCurHp = UnFormatInt();
        m_data.m_iMaxHp = UnFormatInt();
        m_data.m_iHpHui_Fu = UnFormatInt();
        m_data.m_iAttack = UnFormatInt();
        m_data.m_iDefense = UnFormatInt();
        m_data.m_iRoar = UnFormatInt();
        m_data.m_iCurGeneralSoulCnt = UnFormatInt();
        m_data.m_byIsGetSpecialSkill = UnFormatByte();
        m_data.m_byIsGetSpecialWeapon = UnFormatByte();
        m_data.m_i16CurLevel = UnFormatShort();
        m_data.m_iCurAnger = UnFormatInt();
        m_data.m_iMaxAnger = UnFormatInt();
        m_data.m_iAttackPower = UnFormatInt();
        m_data.m_iSpecialSkillId = UnFormatInt();

        // Writes into the existing m_byCooperateFlag array, which must hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            m_data.m_byCooperateFlag[i] = UnFormatByte();
        }

        m_data.m_EquipList.Clear();
        // Each of the five slots always consumes a 64-bit guid and three ints. Slots with item id
        // 0 are read but not added, so the list ends with 0 to 5 items.
        for (int i = 0; i < 5; i++)
        {
            long guid = UnFormatInt64();
            int iItemId = UnFormatInt();
            int iIntensifyLevel = UnFormatInt();
            int iLianhuaValue = UnFormatInt();


            if (iItemId != 0)
            {
                Item iTmp = Item.GetItem(iItemId, 0);
                iTmp.attribute_equ.intensifyLevel = iIntensifyLevel;
                iTmp.attribute_normal.guid = guid;
                iTmp.attribute_equ.lianHuaProgressValue = iLianhuaValue;
                m_data.m_EquipList.Add(iTmp);
            }
        }

        NetMsg.EndUnFormat();
    }
}
