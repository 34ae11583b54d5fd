/*
 * Models an OBJ_TYPE_FENSHEN companion of an ObjOther owner. The second constructor links the two
 * both ways, copies the owner's player data, spawns at the owner's position and starts a DaZuo
 * command. RandomDaZuo picks a NavMesh point near m_DaZuoPos and walks there with MoveTo, then
 * DaZuo runs again on arrival. IsModelVisible and UpdateEuip decide whether a model is shown and
 * build it once.
 */
using System;
using UnityEngine;


public class ObjFenShen : ObjOther
{
    public ObjEffect_DaZuo m_DazuoEffect;
    public ObjOther m_BenShen;
    /// <summary>
    /// Centre of the area RandomDaZuo searches; m_DaZuoRadius is the half-width of the square
    /// around it.
    /// </summary>
    Vector3 m_DaZuoPos = Vector3.zero;
    float m_DaZuoRadius = 10;

    public ObjFenShen()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_FENSHEN;
    }

    public ObjFenShen(ObjOther benshen)
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_FENSHEN;

        m_BenShen = benshen;
        m_BenShen.m_FenShen = this;

        m_PlayerData.m_Gender = m_BenShen.m_PlayerData.m_Gender;
        m_PlayerData.m_Class = m_BenShen.m_PlayerData.m_Class;
        m_PlayerData.m_Name = m_BenShen.m_PlayerData.m_Name;
        m_PlayerData.m_Level = m_BenShen.m_PlayerData.m_Level;
        m_PlayerData.m_VipLevel = m_BenShen.m_PlayerData.m_VipLevel;
        m_PlayerData.m_Rank = m_BenShen.m_PlayerData.m_Rank;

        SetBorn(m_BenShen.GetPosition());
        UpdateEuip();

        DaZuo(0);
    }

    public override void Init()
    {
        m_GPos = GetPosition();
        m_IsDead = false;
        ObjActionCommond_ZhanLi cmdzhanli = new ObjActionCommond_ZhanLi(this);
        AICommond_Idle goidle = new AICommond_Idle(this);
    }

    public void RandomDaZuo()
    {
        bool get = false;
        int count = 0;
        Vector3 pos = m_DaZuoPos;
        NavMeshHit hit;
        // Makes up to 20 tries. Each draws x and z within plus or minus m_DaZuoRadius of the
        // centre; radius 10 with centre (5,0,5) gives values from -5 to 15. The first point that
        // snaps to the NavMesh within 100 units is kept.
        while (!get && count < 20)
        {
            count++;
            pos = new Vector3(m_DaZuoPos.x + UnityEngine.Random.Range(-m_DaZuoRadius, m_DaZuoRadius), 0, m_DaZuoPos.z + UnityEngine.Random.Range(-m_DaZuoRadius, m_DaZuoRadius));
            if (NavMesh.SamplePosition(pos, out hit, 100, 65535))
            {
                get = true;
                pos = hit.position;
            }
        }
        // If every try fails, the centre itself is snapped. If that fails as well, pos keeps the
        // last random point.
        if (!get)
        {
            if (NavMesh.SamplePosition(m_DaZuoPos, out hit, 100, 65535))
            {
                pos = hit.position;
            }
        }

        GoToDaZuo(GetHitPoint(pos));
    }

    public void GoToDaZuo(Vector3 pos)
    {
        MoveTo(pos, new ObjMonster.OnArriveFunc(DaZuo), 0);
    }

    /// <summary>
    /// The int argument is ignored. It gives DaZuo the signature that ObjMonster.OnArriveFunc needs
    /// in GoToDaZuo.
    /// </summary>
    public void DaZuo(int i = 0)
    {
        new ObjActionCommond_DaZuo1(this);
    }

    public override bool IsModelVisible()
    {
        if (m_KeepVisible)
        {
            return true;
        }

        if (SystemSettingBoardManager.hideOther)
        {
            // The object casts force a reference comparison. With hideOther on, only copies whose
            // owner is the local player stay visible.
            if ((object)this.m_BenShen != (object)GameMain.m_sGameMain.m_Me)
            {
                return false;
            }
        }

        return true;
    }

    public override void UpdateEuip()
    {
        if (m_DrawObj == null)
        {
            return;
        }

        bool bModelVisible = IsModelVisible();

        if (!bModelVisible)
        {
            m_DrawObj.ShowDefaultModel(false);
            return;
        }

        // The model is built once, on the first visible update that finds none. Later calls leave
        // it alone.
        if (m_DrawObj.m_Model == null)
        {
            CreateDraw("e_jc_da_zuo_tx", 1);
            m_DrawObj.ShowDefaultModel(false);
        }
    }
}
