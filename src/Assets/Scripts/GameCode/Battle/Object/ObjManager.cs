/*
 * Keeps one shared list of game objects behind the lazily created singleton that Get returns. Tick
 * and FixedTick call each entry's matching method, and Tick then applies queued deletions.
 * Deletions go into a queue through AddDel and are applied in RemoveDel, which drops each object
 * from the list and destroys it. Clear destroys the entries flagged m_bDestroyOnClear and then
 * flushes the queue. The lookups scan the list in order and return only objects whose m_DrawObj is
 * set. GetNearestTarget and IsDaZuoAble measure distance from GameMain.m_sGameMain.m_Me.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjManager
{
    public static ObjManager m_sManager = null;

    /// <summary>
    /// Live objects. This is an ArrayList, so entries are typed as object and every reader casts
    /// them back to MyObj or ObjMonster.
    /// </summary>
    public ArrayList m_ObjArray;
    public ArrayList m_DelObjList;

    public List<ChangeTitle> m_ChgTitleList;

    public ObjManager()
    {
        m_ObjArray = new ArrayList();
        m_DelObjList = new ArrayList();

        m_ChgTitleList = new List<ChangeTitle>();
    }

    public void Init()
    {

    }

    public void AddObj(MyObj Obj)
    {
        if (Obj != null)
        {
            m_ObjArray.Add(Obj);
        }
    }

    public void AddDel(MyObj Obj)
    {
        m_DelObjList.Add(Obj);
    }

    /// <summary>
    /// Each queued entry is removed from m_ObjArray (only its first match) and passed to
    /// GameObject.Destroy. The queue is then emptied.
    /// </summary>
    public void RemoveDel()
    {
        for (int i = 0; i < m_DelObjList.Count; i++)
        {
            UnityEngine.Object obj = m_DelObjList[i] as UnityEngine.Object;
            m_ObjArray.Remove(m_DelObjList[i] as MyObj);
            GameObject.Destroy(obj);
        }

        m_DelObjList.Clear();
    }

    public void Tick()
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if (m_ObjArray[i] is MyObj)
            {
                (m_ObjArray[i] as MyObj).Tick();
            }
        }

        // Deletion waits until after the loop. Removing from m_ObjArray while the index walks it
        // would shift later entries down and skip one.
        RemoveDel();
    }

    public void FixedTick()
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if (m_ObjArray[i] is MyObj)
            {
                (m_ObjArray[i] as MyObj).FixedTick();
            }
        }
    }

    public void Clear()
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if (m_ObjArray[i] is MyObj)
            {
                // Only flagged objects are destroyed; the others stay in m_ObjArray through a
                // Clear.
                if ((m_ObjArray[i] as MyObj).m_bDestroyOnClear)
                {
                    (m_ObjArray[i] as MyObj).Destroy();
                }
            }
        }

        RemoveDel();
    }

    public static ObjManager Get()
    {
        if (m_sManager == null)
        {
            m_sManager = new ObjManager();
        }

        return m_sManager;
    }

    /// <summary>
    /// Returns the first entry whose m_InsIDS equals IDS and that has a draw object. A match
    /// without m_DrawObj is passed over, and null means none qualified. GetObjByGUID scans the same
    /// way.
    /// </summary>
    public MyObj GetObjByIDS(string IDS)
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).m_InsIDS == IDS)
            {
                if ((m_ObjArray[i] as MyObj).m_DrawObj != null)
                {
                    return m_ObjArray[i] as MyObj;
                }
            }
        }

        return null;
    }

    public MyObj GetObjByGUID(long id)
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).GetGUID() == id)
            {
                if ((m_ObjArray[i] as MyObj).m_DrawObj != null)
                {
                    return m_ObjArray[i] as MyObj;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Also requires the position to be within 0.01: a query at (1,0,1) matches a monster at
    /// (1,0,1.005) but not one at (1,0,1.02).
    /// </summary>
    public ObjMonster GetNpcByNpcID(int npcid, Vector3 pos)
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
            {
                if ((m_ObjArray[i] as ObjMonster).GetNPCID() == npcid )
                {
                    if ((m_ObjArray[i] as MyObj).m_DrawObj != null)
                    {
                        if (Vector3.Distance((m_ObjArray[i] as ObjMonster).GetPosition(), pos) < 0.01f)
                        {
                            return m_ObjArray[i] as ObjMonster;
                        }

                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Ignores position. When several monsters share this id and have draw objects, the one that
    /// comes first in the list wins.
    /// </summary>
    public ObjMonster GetNpcByNpcID(int npcid)
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
            {
                if ((m_ObjArray[i] as ObjMonster).GetNPCID() == npcid)
                {
                    if ((m_ObjArray[i] as MyObj).m_DrawObj != null)
                    {
                        return m_ObjArray[i] as ObjMonster;
                    }
                }
            }
        }

        return null;
    }

    public string GetNameByID(int npcid)
    {
        string name = string.Empty;

        // The table fetch sits outside the try. Only a failed name read is caught and logged, and
        // in that case string.Empty is returned.
        Table table = TableManager.Get().GetTableFrom("npc_main");
        try
        {
            name = table.GetIniData(npcid.ToString(), "name");
        }
        catch (System.Exception ex)
        {
            Debug.LogError(": " + ex.Source + ": " + ex.Message);
        }

        return name;
    }

    /// <summary>
    /// Picks the closest monster that has a draw object, is tab-selectable, is not dead and lies
    /// strictly inside skillRange; null if none. With skillRange 5 and monsters at 3, 4 and 6, the
    /// one at 3 is returned.
    /// </summary>
    public ObjMonster GetNearestTarget(float skillRange)
    {
        // Starting best distance: a monster 10000 or more away is never picked, even with a larger
        // skillRange.
        float neardis = 10000;
        float dis;
        Vector3 mypos = GameMain.m_sGameMain.m_Me.GetPosition();
        ObjMonster target = null;
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
            {
                if ((m_ObjArray[i] as MyObj).m_DrawObj != null)
                {
                    if ((m_ObjArray[i] as ObjMonster).IsTabSelectType() && !(m_ObjArray[i] as ObjMonster).IsDead())
                    {
                        dis = Vector3.Distance((m_ObjArray[i] as ObjMonster).GetPosition(), mypos);
                        if (dis < skillRange && dis < neardis)
                        {
                            target = m_ObjArray[i] as ObjMonster;
                            neardis = dis;
                        }
                    }
                }
            }
        }

        return target;
    }

    /// <summary>
    /// Returns false as soon as any OBJ_TYPE_FENSHEN object is within 1 unit of the local player.
    /// Returns true otherwise, including when there are none.
    /// </summary>
    public bool IsDaZuoAble()
    {
        for (int i = 0; i < m_ObjArray.Count; i++)
        {
            if ((m_ObjArray[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_FENSHEN)
            {
                if (Vector3.Distance((m_ObjArray[i] as ObjMonster).GetPosition(), GameMain.m_sGameMain.m_Me.GetPosition()) < 1)
                {
                    return false;
                }
            }
        }

        return true;
    }
}
