/*
 * Controls the panel describing the player's current target. Show(ObjMonster, type, isShow)
 * filters out some object kinds and copies the target's stats into the shared ObjectData through
 * UpdateNpcData or UpdateMpcData. It then opens the panel and asks the server for the target's
 * buff list. Closing clears ObjectData and the player's m_Target. Clear and Show(false) call each
 * other, and the inactive board is what stops the loop.
 */
using UnityEngine;
//敌方世界

public class ObjectManager : UIBase
{
    private static ObjectManager m_Manager;
    //敌方世界界面
    public ObjectNewBroad objectBroad;

    public ObjectData objectData;

    /// <summary>
    /// The type last passed to the three-argument Show.
    /// </summary>
    public OBJ_TYPE m_type = OBJ_TYPE.OBJ_TYPE_MONSTER;
    public static ObjectManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ObjectManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ObjectManager";
        m_SrcName = "ObjectBroad";
        objectData = new ObjectData();

    }

    //是否打开敌方世界界面
    public override void Show(bool isShow)
    {

        m_isOpen = isShow;
        // The load is requested only on a show.
        if (!m_is_SendLoad && isShow == true)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (objectBroad != null)
        {
            objectBroad.gameObject.SetActiveRecursively(isShow);
        }
        // The board is deactivated above before Clear runs, so Clear finds it inactive and does
        // not call Show(false) again.
        if (isShow == false)
        {
            Clear();
            if (GameMain.m_sGameMain.m_Me != null)
            {
                // Hiding the panel also drops the player's selected target.
                GameMain.m_sGameMain.m_Me.m_Target = null;
            }
        }
    }


    //显示敌方世界界面
    public void Show(ObjMonster obj, OBJ_TYPE type, bool isShow)
    {
        //如果点击锁妖塔和恶魔塔的话，隐藏
        if (obj != null && (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER || obj.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_PORTAL ||
            obj.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_SuoMoPortal || obj.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_BARRIER ||
            obj.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_TRANSMIT || obj.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_REBIRTH))
        {
            // Monsters and the NPC kinds tested above never get this panel, and clicking one
            // closes it if it is open.
            if (m_isOpen == true)
            {
                this.Show(false);
            }
            return;
        }

        // The player's own object is ignored. With isShow false, only m_type is recorded and the
        // panel is left as it is.
        if (obj != null && obj.GetObjType() != OBJ_TYPE.OBJ_TYPE_ME)
        {
            m_type = type;
            if (isShow == true)
            {
                // The type argument, not the object's own type, picks the path: OBJ_TYPE_MONSTER
                // fills NPC-style data, and anything else fills character data.
                if (type == OBJ_TYPE.OBJ_TYPE_MONSTER)
                {
                    this.UpdateNpcData(obj);
                }
                else
                {
                    this.UpdateMpcData(obj);
                }
                Show(isShow);
                // After the panel opens, buff UIs for OBJ_TYPE_OTHER are closed before the new
                // target's buff list is requested by GUID.
                BufferBroad mBufferBroad = BufferBroad.Get();
                mBufferBroad.CloseAllBuffUI(OBJ_TYPE.OBJ_TYPE_OTHER);

                SendSeeOtherBuffListMsg sendmessge = new SendSeeOtherBuffListMsg();
                sendmessge.m_i64GUID = obj.GetGUID();
                sendmessge.Send();
            }
        }    
    }

    //显示人物
    public void UpdateMpcData(ObjMonster objMstr)
    {
        // Only objects of type OBJ_TYPE_OTHER are copied, cast to ObjOther; any other object
        // leaves ObjectData unchanged. ObjType 0 and "mpc" mark this kind for the board.
        if (objMstr != null && objMstr.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
            objectData.Clear();
            objectData.ObjGuid = ((ObjOther)objMstr).GetGUID();

            objectData.iBlood = ((ObjOther)objMstr).GetHp();
            objectData.iMaxBlood = ((ObjOther)objMstr).GetMaxHp();
            objectData.iMagic = ((ObjOther)objMstr).GetMp();
            objectData.iMaxMagic = ((ObjOther)objMstr).GetMaxMp();
            objectData.iAnger = ((ObjOther)objMstr).GetAnger();
            objectData.iMaxAnger = ((ObjOther)objMstr).GetMaxAnger();
            objectData.nLevel = ((ObjOther)objMstr).GetLevel();
            objectData.textName = ((ObjOther)objMstr).GetName();
            objectData.iObjectHeadID = ((ObjOther)objMstr).GetHead();
            objectData.ObjType = 0;

            if (objectBroad != null)
            {
                objectBroad.UpdateData("mpc");
            }
        }
    }

    //显示npc
    public void UpdateNpcData(ObjMonster objMstr)
    {
        if (objMstr != null)
        {
            objectData.Clear();
            objectData.ObjGuid = (objMstr).GetGUID();

            objectData.iBlood = objMstr.GetHp();
            objectData.iMaxBlood = objMstr.GetMaxHp();
            objectData.iMagic = (objMstr).GetMp();
            objectData.iMaxMagic = (objMstr).GetMaxMp();
            // NPC data has no anger, marked by -1 for both values, and uses head id 0. ObjType 1
            // and "npc" mark the kind.
            objectData.iAnger = -1;
            objectData.iMaxAnger = -1;
            objectData.nLevel = (objMstr).GetLevel();
            objectData.textName = objMstr.GetName();
            objectData.iObjectHeadID = 0;

            objectData.ObjType = 1;

            if (objectBroad != null)
            {
                objectBroad.UpdateData("npc");
            }
        }
    }

    public long GetObjGuid()
    {
        return objectData.ObjGuid;
    }

    /// <summary>
    /// Clearing while the board is active also closes it through Show(false).
    /// </summary>
    public void Clear()
    {
        objectData.Clear();
        if (objectBroad != null)
        {
            if (objectBroad.gameObject.active == true)
            {
                Show(false);
            }
        }
    }
}
