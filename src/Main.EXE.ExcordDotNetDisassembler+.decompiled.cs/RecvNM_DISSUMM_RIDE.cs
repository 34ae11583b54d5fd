/*
 * Handles a dismount notice. On error code 0 it finds the rider by GUID, marks an ObjOther as no
 * longer riding and issues a ride-down AI command. If the rider is the local player, it also
 * clears m_Rided on the matching ride entries and flags RideManager for an update. Nonzero codes
 * only log.
 */
using System;
using UnityEngine;

public class RecvNM_DISSUMM_RIDE : NetMsg
{
    private byte errorcode;
    private long roleid;
    private int rideindex;

    public RecvNM_DISSUMM_RIDE()
    {
        this.m_ID = (short)0x355;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_DISSUMM_RIDE();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.errorcode != 0)
        {
            Debug.Log("RECV_DISSUMM_RIDE ERROR");
        }
        else
        {
            // The object is fetched as an ObjMonster; a missing object or one of another type ends
            // handling here, which also skips the local-player ride list update.
            ObjMonster objByGUID = ObjManager.Get().GetObjByGUID(this.roleid) as ObjMonster;
            if (objByGUID == null)
            {
                return;
            }
            if (objByGUID is ObjOther)
            {
                (objByGUID as ObjOther).m_Rided = false;
                new AICommond_RideDown(objByGUID);
            }
            if (GameMain.m_sGameMain.m_Me.GetGUID() == this.roleid)
            {
                // Every ride entry whose m_Index equals rideindex is cleared, not just the first.
                for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Count; i++)
                {
                    if (GameMain.m_sGameMain.m_Me.m_Data.m_RideList[i].m_Index == this.rideindex)
                    {
                        GameMain.m_sGameMain.m_Me.m_Data.m_RideList[i].m_Rided = false;
                    }
                }
                RideManager.Get().m_NeedUpdate = true;
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.errorcode = NetMsg.UnFormatByte();
        this.roleid = NetMsg.UnFormatInt64();
        this.rideindex = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
