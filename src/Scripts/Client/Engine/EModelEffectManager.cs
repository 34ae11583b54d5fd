/*
 * Tracks every live EEffect and a pool of spare effect models. GetModel hands pooled models out by
 * name. Each Tick updates all effects, then drops effects queued through AddDel and pool entries
 * claimed through AddDelModel. Clear destroys every effect and every pooled model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class EEffectManager
{
    public static EEffectManager m_sMgr = null;
    public ArrayList m_ObjList;
    public ArrayList m_DelObjList;
    public ArrayList m_ModelList;
    public ArrayList m_DelModelList;


    public EEffectManager( )
    {
        m_ObjList = new ArrayList();
        m_DelObjList = new ArrayList();

        m_ModelList = new ArrayList();
        m_DelModelList = new ArrayList();
    }

    public void Add(EEffect Ej)
    {
        m_ObjList.Add(Ej);
    }

    public void AddModel(GameObject obj)
    {
        m_ModelList.Add(obj);
    }

    public void AddDel(EEffect Ej)
    {
        m_DelObjList.Add(Ej);
    }

    public void AddDelModel(GameObject obj)
    {
        m_DelModelList.Add(obj);
    }

    public void Tick()
    {
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            (m_ObjList[i] as EEffect).Tick();
        }

        RemoveDel();
        RemoveDelModel();
    }

    /// <summary>
    /// Instantiate appends "(Clone)" to a copy's name, so each pooled name is lowercased and
    /// compared with the requested name plus "(clone)". For example, "fire" matches a pooled
    /// "Fire(Clone)". A claimed model is queued in m_DelModelList, so a second request in the same
    /// frame skips it; it leaves the pool at the end of Tick.
    /// </summary>
    public GameObject GetModel(string name)
    {
        GameObject re = null;
        for (int i = 0; i < m_ModelList.Count; i++)
        {
            if (m_ModelList[i]  != null &&
                (m_ModelList[i ] as GameObject).name.ToLower().Equals(name + "(clone)")
                && !m_DelModelList.Contains(m_ModelList[i]))
            {
                re = (m_ModelList[i] as GameObject);
                AddDelModel(re);
                break;
            }
        }
        return re;
    }

    public void RemoveDel()
    {
        for (int i = 0; i < m_DelObjList.Count; i++)
        {
            UnityEngine.Object Obj = (m_DelObjList[i] as UnityEngine.Object);
            m_ObjList.Remove(m_DelObjList[i] as EEffect);
            GameObject.Destroy(Obj);
        }
        m_DelObjList.Clear();
    }

    public void RemoveDelModel()
    {
        for (int i = 0; i < m_DelModelList.Count; i++)
        {
            m_ModelList.Remove(m_DelModelList[i]);
        }
        m_DelModelList.Clear();
    }
    /// <summary>
    /// Effects are destroyed first, which returns their models to the pool; then the pool is
    /// flushed and every remaining pooled model is destroyed.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_ObjList.Count; i++)
        {
            (m_ObjList[i] as EEffect).Destroy();
        }
        RemoveDel();
        m_ObjList.Clear();
       
        RemoveDelModel();
        for (int i = 0; i < m_ModelList.Count; i++)
        {
            if (m_ModelList[i] != null)
            {
                GameObject.Destroy(m_ModelList[i] as GameObject);
            }
        }
        m_ModelList.Clear();
        
    }

    public static EEffectManager Get()
    {
        if (m_sMgr == null)
        {
            m_sMgr = new EEffectManager();
        }
        return m_sMgr;
    }
}
