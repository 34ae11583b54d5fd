/*
 * Holds a visible player's server data in m_PlayerData and answers the ObjMonster getters and
 * setters from it. Changes to level, blood and VIP level are pushed onto the name board when one
 * exists. The worn-equipment list m_ItemList[0], class, gender and wing id feed UpdateEuip, which
 * looks each appearance up in the equipbase table and rebuilds the composed model. CreateName sets
 * up the board and then rewrites the title label. Gathering starts through BeginCaiji against the
 * current target and stays valid, per CheckCaijiState, only while the action state remains on
 * gathering.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Another player in sight, and the base of the player himself (ObjMe) and of his doubles.
public class ObjOther : ObjMonster
{
    public static string m_sFaceMark = "face_";     // face part of a composed model: <skeleton>_face_<skeleton>

    public DataRole m_PlayerData = new DataRole();
    /// <summary>
    /// Only list 0 is read here, and only its Item entries; anything else in it is skipped by
    /// GetEquipAppearance.
    /// </summary>
    public List<ArrayList> m_ItemList = new List<ArrayList>();  // [0] the equipment worn (Item, index = slot)
    /// <summary>
    /// Zero or less means no wing, and UpdateEuip then passes "0" for the wing part; a positive id
    /// is looked up as an equipbase row like any item.
    /// </summary>
    public int m_iWingId;
    public int m_iWingLv;
    public ObjFenShen m_FenShen = null;
    public bool m_KeepVisible = false;               // shown even when other players are hidden (UI models)
    public bool m_bDataInited = false;
    public UILabel m_NameAndTitle = null;            // name label made by SystemRoleManager

    /// <summary>
    /// Handed unchanged to CaijiManager on every BeginCaiji; nothing here changes it.
    /// </summary>
    float m_fCaijiTime = 3f;                         // length of the gathering bar

    public ObjOther()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_OTHER;
    }

    public override void Init()
    {
        base.Init();
        // ObjMe fills its own item lists from MeDataCollection
        if (m_Type == OBJ_TYPE.OBJ_TYPE_OTHER && m_ItemList.Count == 0)
        {
            // Gives another player an empty worn-equipment list, so GetEquipAppearance has a list
            // 0 to scan and yields "0" for every slot until items arrive; the Count check keeps a
            // second Init from adding another list.
            m_ItemList.Add(new ArrayList());
        }
    }

    //=======================================================================
    // data sent by the server

    public override long GetGUID()
    {
        return m_PlayerData.m_GUID;
    }

    public override int GetNPCID()
    {
        return -1;
    }

    public override byte GetNPCType()
    {
        return 0;
    }

    public override string GetName()
    {
        return m_PlayerData.m_Name;
    }

    public override int GetClass()
    {
        return m_PlayerData.m_Class;
    }

    public override byte GetGender()
    {
        return m_PlayerData.m_Gender;
    }

    public override short GetLevel()
    {
        return m_PlayerData.m_Level;
    }

    public override void SetLevel(short level)
    {
        // Stored first so GetLevel is right even when no board exists yet.
        m_PlayerData.m_Level = level;
        if (m_BillBorad != null)
        {
            m_BillBorad.SetLevel(level);
        }
    }

    public override byte GetRank()
    {
        return m_PlayerData.m_Rank;
    }

    public override int GetCurExp()
    {
        return m_PlayerData.m_CurExp;
    }

    public override void SetCurExp(int curexp)
    {
        m_PlayerData.m_CurExp = curexp;
    }

    public override int GetNeedExp()
    {
        return m_PlayerData.m_NeedExp;
    }

    public override void SetNeedExp(int needexp)
    {
        m_PlayerData.m_NeedExp = needexp;
    }

    public override int GetHp()
    {
        return m_PlayerData.m_CurHp;
    }

    public override int GetMaxHp()
    {
        return m_PlayerData.m_MaxHp;
    }

    public override void SetHp(int hp)
    {
        m_PlayerData.m_CurHp = hp;
        // The board is skipped when the maximum is not positive, which would mean dividing by
        // zero; e.g. hp 250 of a 1000 maximum sets the blood bar to 0.25.
        if (m_BillBorad != null && m_PlayerData.m_MaxHp > 0)
        {
            m_BillBorad.SetBlood(hp * 1.0f / m_PlayerData.m_MaxHp);
        }
    }

    public override int GetMp()
    {
        return m_PlayerData.m_CurMp;
    }

    public override int GetMaxMp()
    {
        return m_PlayerData.m_MaxMp;
    }

    public override void SetMp(int mp)
    {
        m_PlayerData.m_CurMp = mp;
    }

    public override int GetCurMana()
    {
        // Mana and Mp are the same field m_CurMp, so SetMp and SetCurMana overwrite each other;
        // the maximums likewise share m_MaxMp.
        return m_PlayerData.m_CurMp;
    }

    public override void SetCurMana(int curMana)
    {
        m_PlayerData.m_CurMp = curMana;
    }

    public override int GetMaxMana()
    {
        return m_PlayerData.m_MaxMp;
    }

    public override void SetMaxMana(int maxMana)
    {
        m_PlayerData.m_MaxMp = maxMana;
    }

    public override int GetAnger()
    {
        // GetAnger and GetCurAnger both read m_CurAnger.
        return m_PlayerData.m_CurAnger;
    }

    public override int GetCurAnger()
    {
        return m_PlayerData.m_CurAnger;
    }

    public override void SetCurAnger(int curAnger)
    {
        m_PlayerData.m_CurAnger = curAnger;
    }

    public override int GetMaxAnger()
    {
        return m_PlayerData.m_MaxAnger;
    }

    public override void SetMaxAnger(int maxAnger)
    {
        m_PlayerData.m_MaxAnger = maxAnger;
    }

    public override short GetFastAdd()
    {
        return m_PlayerData.m_fastadd;
    }

    public override int GetHead()
    {
        return m_PlayerData.m_HeadImgID;
    }

    public override int GetBarrackId()
    {
        return m_PlayerData.m_iBarracksId;
    }

    public override string GetBarracksName()
    {
        // A camp id of zero or less means no camp, and the empty string makes updateNameAndTitle
        // leave out the camp bracket.
        if (m_PlayerData.m_iBarracksId <= 0)
        {
            return string.Empty;
        }
        return BarracksBut.GetBarracksNameById(m_PlayerData.m_iBarracksId);
    }

    public override int GetVipLv()
    {
        return m_PlayerData.m_VipLevel;
    }

    public override void SetVipLv(int viplv)
    {
        m_PlayerData.m_VipLevel = viplv;
    }

    public override int GetGold()
    {
        return m_PlayerData.m_Gold;
    }

    public override int GetYuanBao()
    {
        return m_PlayerData.m_MallMoney;
    }

    public override int GetJiFen()
    {
        return m_PlayerData.m_iJiFen;
    }

    public override void SetJiFen(int cnt)
    {
        m_PlayerData.m_iJiFen = cnt;
    }

    public override int GetBagItemCount()
    {
        return m_PlayerData.m_BagItemCount;
    }

    public override int GetCangkuItemCount()
    {
        return m_PlayerData.m_CangkuItemCount;
    }

    public int GetWingID()
    {
        return m_iWingId;
    }

    // 霸体: cannot be attacked by players while it lasts (RecvAddBuff)
    public bool IsHaveBatiBuff()
    {
        // Any nonzero value counts as having the buff.
        return m_PlayerData.m_isHaveBatiBuff != 0;
    }

    //=======================================================================
    // name board and the name label

    public override BloodBarBoardManager.BloodBarType GetBoardType()
    {
        // Any VIP level above zero picks the VIP board; level 0 gets the normal one.
        if (GetVipLv() > 0)
        {
            return BloodBarBoardManager.BloodBarType.VIP;
        }
        return BloodBarBoardManager.BloodBarType.NORMAL;
    }

    public override void CreateName()
    {
        // Runs after the base class so the board it makes can take the VIP level; the label is
        // refreshed even when no board was made.
        base.CreateName();
        if (m_BillBorad != null)
        {
            m_BillBorad.SetVipLevel(GetVipLv());
        }
        updateNameAndTitle();
    }

    public void CreateNameBoard()
    {
        CreateName();
    }

    // Title, camp and name, as SystemRoleManager first writes them.
    public void updateNameAndTitle()
    {
        // Does nothing until SystemRoleManager has assigned the label.
        if (m_NameAndTitle == null)
        {
            return;
        }
        string barracks = GetBarracksName();
        if (barracks != string.Empty)
        {
            barracks = "[41e9db]【" + barracks + "】[-] ";
        }
        // Two lines: the title inside its colour tag, then the camp in brackets when there is one,
        // followed by the name.
        m_NameAndTitle.text = "[dd4dc9]" + GetCurTitle() + "[-]" + '\n' + barracks + GetName();
    }

    public override bool IsModelVisible()
    {
        // m_KeepVisible wins over the hide setting.
        if (m_KeepVisible)
        {
            return true;
        }
        // The setting hides only objects whose m_Type is OBJ_TYPE_OTHER, so objects of any other
        // type stay visible.
        if (SystemSettingBoardManager.hideOther && m_Type == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
            return false;
        }
        return true;
    }

    //=======================================================================
    // model

    // Bare part of a composed model (9 body, 10 foot, 11 hair, 16 hand: CHAR_PART): the first of its kind.
    public static string GetDefaultElement(int job, int sex, int part)
    {
        // Any part other than these four gives an empty string.
        switch (part)
        {
            case (int)CHAR_PART.PART_BODY:
                return "body_01";
            case (int)CHAR_PART.PART_FOOT:
                return "foot_01";
            case (int)CHAR_PART.PART_HAIR:
                return "hair_01";
            case (int)CHAR_PART.PART_HAND:
                return "hand_01";
        }
        return string.Empty;
    }

    // class 0 warrior / 1 master, gender 0 male / 1 female (CreateRoleManager.SetChoice)
    public string GetSkeleton()
    {
        // Gender 1 picks the female skeletons; within each gender, class 1 gives the master and
        // any other class the warrior.
        if (GetGender() == 1)
        {
            return GetClass() == 1 ? SkeletonType.FemaleMaster : SkeletonType.FemaleWarrior;
        }
        return GetClass() == 1 ? SkeletonType.MaleMaster : SkeletonType.MaleWarrior;
    }

    // equipbase appearance of what is worn in a slot, "0" for none
    string GetEquipAppearance(int slot)
    {
        if (m_ItemList.Count == 0)
        {
            return "0";
        }
        // The first Item whose index equals the slot wins.
        foreach (object o in m_ItemList[0])
        {
            Item item = o as Item;
            if (item != null && item.index == slot)
            {
                return GetAppearance(item.attribute_normal.itemNumber);
            }
        }
        return "0";
    }

    string GetAppearance(long itemId)
    {
        // The row key is the item id as text and the column follows gender, so one item can look
        // different per gender; a missing table yields "0", the same as an empty slot.
        Table table = TableManager.Get().GetTableFrom("equipbase");
        if (table == null)
        {
            return "0";
        }
        return table.GetIniData(itemId.ToString(), GetGender() == 1 ? "appearanceFemale" : "appearanceMale");
    }

    // Builds the model from class, gender, the weapon (slot 0) and the wing.
    public override void UpdateEuip()
    {
        if (m_DrawObj == null)
        {
            // Nothing to draw into yet.
            return;
        }
        if (!IsModelVisible())
        {
            // A player that should not be seen is hidden, and no model is built.
            Hide();
            return;
        }
        if (m_DrawObj.m_Model != null)
        {
            // The old model is destroyed before CreateDraw so it does not stay beside the new one.
            m_DrawObj.m_Model.Destroy();
            m_DrawObj.m_Model = null;
        }
        // Class and gender are shifted by one for GetDefaultElement; e.g. a female master (class
        // 1, gender 1) gives job 2, sex 2 and the FemaleMaster skeleton.
        int job = GetClass() + 1;
        int sex = GetGender() + 1;
        string skeleton = GetSkeleton();
        string wing = m_iWingId > 0 ? GetAppearance(m_iWingId) : "0";
        // The face is named face_ plus the skeleton name, the weapon comes from slot 0, and the
        // scale is 1.
        CreateDraw(skeleton, m_sFaceMark + skeleton, GetEquipAppearance(0), wing,
            GetDefaultElement(job, sex, (int)CHAR_PART.PART_HAIR), GetDefaultElement(job, sex, (int)CHAR_PART.PART_BODY),
            GetDefaultElement(job, sex, (int)CHAR_PART.PART_HAND), GetDefaultElement(job, sex, (int)CHAR_PART.PART_FOOT), 1f);
    }

    // The ground under a joystick step (ObjMe.StickWalkTo compares its height with the player's).
    public Vector3 GetStickHitPoint(Vector3 pos)
    {
        return GetHitPoint(pos);
    }

    //=======================================================================
    // gathering: tap a gatherable npc, walk there, then the bar of CaijiManager runs

    public override void BeginCaiji(int npcid)
    {
        // Ignores the request unless the current target is the npc with that id.
        if (m_Target == null || m_Target.GetNPCID() != npcid)
        {
            return;
        }
        // Faces the target before the gathering action and the bar start.
        PointTo(m_Target);
        new ObjActionCommond_CaiJi(this);
        CaijiManager.Get().BeginCaiji(m_fCaijiTime);
    }

    // Still gathering when the bar ends: the target is there and the gathering action was not broken off.
    public bool CheckCaijiState()
    {
        // Turns false once the target is gone or dead, or another action has replaced the
        // gathering state.
        return m_Target != null && !m_Target.IsDead() && GetActionState() == OBJ_ACTION.OBJ_STATE_CAI_JI;
    }
}
