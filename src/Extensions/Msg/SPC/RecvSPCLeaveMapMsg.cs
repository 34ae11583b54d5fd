/*
 * Removes an object that leaves the map. It looks up the GUID, destroys any ride effect and hides
 * the selection circle if it is on that object. Anything other than the local player then has its
 * targeting cleared and is destroyed; the local player object stays.
 */
using System;
using UnityEngine;


public class RecvSPCLeaveMapMsg : NetMsg
{
    public long m_SPCGUID;
    #region 构造函数
    public RecvSPCLeaveMapMsg()
    {
        m_ID = 73;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        return null;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCLeaveMapMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ObjMonster sMonster = ObjManager.Get().GetObjByGUID(m_SPCGUID) as ObjMonster;
        if (sMonster == null)
        {
            return;
        }


        if (sMonster.m_RideEffect != null)
        {
            sMonster.m_RideEffect.Destroy();
            sMonster.m_RideEffect = null;
        }
        // m_FireObj is dereferenced whenever the circle exists, so it has to be set while the
        // circle is alive.
        if (GameMain.m_sGameMain.m_SelectedCircle != null && GameMain.m_sGameMain.m_SelectedCircle.m_FireObj.GetGUID() == sMonster.GetGUID())
        {
            GameMain.m_sGameMain.m_SelectedCircle.Hide();
        }
        // This message never destroys the local player; it only removes that object's ride effect.
        if (sMonster.GetObjType() != OBJ_TYPE.OBJ_TYPE_ME)
        {
            if (sMonster == GameMain.m_sGameMain.m_Me.m_Target)
            {
                ObjectManager.Get().Clear();
                GameMain.m_sGameMain.m_Me.m_Target = null;
                if (GameMain.m_sGameMain.m_SelectedCircle != null)
                {
                    GameMain.m_sGameMain.m_SelectedCircle.Hide();
                }
            }
            sMonster.Destroy();
        }
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        m_SPCGUID = UnFormatInt64();              // 玩家对象唯一ID

        EndUnFormat();
    }
    #endregion
}
