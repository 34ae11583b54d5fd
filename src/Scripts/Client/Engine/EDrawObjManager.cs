/*
 * Keeps the shared list of every EDrawObj, ticks each one per frame and removes objects only after
 * the loop. Objects queue themselves for removal through AddDel, and RemoveDel takes them out of
 * the main list. Clear tears down every object except the player's own, and InitPosition grounds
 * all objects and reports their start positions.
 */
using System.Collections;
using UnityEngine;
public class EDrawObjManager
{
    /// <summary>
    /// Created lazily by Get; all EDrawObj instances register here.
    /// </summary>
    public static EDrawObjManager m_sMgr = null;
    public ArrayList m_ObjList;
    public ArrayList m_DelObjList;

    public EDrawObjManager( )
    {
        m_ObjList = new ArrayList();
        m_DelObjList = new ArrayList();
    }

    public void Add(EDrawObj Ej)
    {
        m_ObjList.Add(Ej);
    }

    public void AddDel(EDrawObj Ej)
    {
        m_DelObjList.Add(Ej);
    }

    /// <summary>
    /// Removals queued during the loop wait until it ends, so m_ObjList keeps its contents while it
    /// is being indexed.
    /// </summary>
    public void Tick()
    {
        for (int i = 0; i < m_ObjList.Count; i ++)
        {
            (m_ObjList[i] as EDrawObj).Tick();
        }
        RemoveDel();
    }

    public void RemoveDel()
    {
        for (int i = 0; i < m_DelObjList.Count; i ++ )
        {
            Object Obj = (m_DelObjList[i] as Object);
            m_ObjList.Remove(m_DelObjList[i] as EDrawObj);
            GameObject.Destroy(Obj);
        }
        m_DelObjList.Clear();
    }

    /// <summary>
    /// Objects whose owner is of type OBJ_TYPE_ME survive; every other object is destroyed and then
    /// flushed from the list.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            if ((m_ObjList[i] as EDrawObj).m_MObj != null &&
                (m_ObjList[i] as EDrawObj).m_MObj.m_Type == OBJ_TYPE.OBJ_TYPE_ME)
            {
                continue;
            }
            (m_ObjList[i] as EDrawObj).Destory();
        }
        RemoveDel();
    }
    /// <summary>
    /// Linear search by instance id; returns null if no object matches.
    /// </summary>
    public EDrawObj GetObjByIDS(string IDS)
    {
        for (int i = 0; i < m_ObjList.Count; i ++)
        {
            if ((m_ObjList[i] as EDrawObj).m_InsIDS == IDS)
            {
                return (m_ObjList[i] as EDrawObj);
            }
        }
        return null;
    }
    public static EDrawObjManager Get()
    {
        if (m_sMgr == null)
        {
            m_sMgr = new EDrawObjManager();
        }
        return m_sMgr;
    }

    public void InitPosition()
    {
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            (m_ObjList[i] as EDrawObj).PlaceOnGround();
            //发消息到服务端告知位置
            (m_ObjList[i] as EDrawObj).SendStartPos();
        }
    }
}
