/*
 * Applies a health update to any ObjMonster found by GUID, using the current hp value. If that
 * object's GUID equals ObjectManager.GetObjGuid, its data there is refreshed too. The muster
 * board, when present, is updated after every applied message, whichever object it was.
 */
using System;
using UnityEngine;

public class RecvSPCLifeMsg : NetMsg
{
    public long m_SPCGUID;
    public int m_CurHp;
    public int m_MaxHp;
    #region 构造函数
    public RecvSPCLifeMsg()
    {
        m_ID = 94;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        return null;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCLifeMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
        ObjMonster sMonster = ObjManager.Get().GetObjByGUID(m_SPCGUID) as ObjMonster;
        if (sMonster == null)
        {
            return;
        }
        sMonster.SetHp(m_CurHp);
        // Only the object matching ObjectManager.GetObjGuid gets UpdateMpcData; the others only
        // get SetHp.
        if (sMonster.GetGUID() == ObjectManager.Get().GetObjGuid())
        {
            ObjectManager.Get().UpdateMpcData(sMonster);
        }

        if (MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.UpdateData();
        }
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        m_SPCGUID = UnFormatInt64();              // 玩家对象唯一ID
        m_CurHp = UnFormatInt();                // 当前血量
        m_MaxHp = UnFormatInt();                // 最大血量
        EndUnFormat();
    }
    #endregion
}
