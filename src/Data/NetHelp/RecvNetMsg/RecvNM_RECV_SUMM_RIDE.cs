/*
 * Applies a summon-mount result. UnFomatMsg reads an error code, role id and mount index. Execute
 * shows a message for error codes 30 and 1 and stops on any nonzero code. On success it marks the
 * role's object as mounted. For the local player it also marks the matching entry in its mount
 * list and flags RideManager for an update.
 */
using UnityEngine;
using System;

//召唤坐骑
public class RecvNM_RECV_SUMM_RIDE : NetMsg
{
    private byte errorcode;
    private long roleid;
    private int rideindex;   //坐骑下标

    public RecvNM_RECV_SUMM_RIDE()
    {
        m_ID = 851;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_SUMM_RIDE();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Nonzero codes other than 30 and 1 show nothing but still end processing.
        if (errorcode != 0)
        {
            switch (errorcode)
            {
                case 30:
                     ScreenFlowWordMgr.Get().Add(10132);
                    break;
                case 1:
                    ScreenFlowWordMgr.Get().Add(10133);
                    break;
            }
            return;
        }

        //更新
        ObjMonster temp = ObjManager.Get().GetObjByGUID(roleid) as ObjMonster;
        if (temp == null)
            return;

        if (temp is ObjOther)
        {
            (temp as ObjOther).m_Rided = true;
            //指令
            AICommond_RideUp rideup = new AICommond_RideUp(temp);
        }

        if (GameMain.m_sGameMain.m_Me.GetGUID() == roleid)
        {
            //找到上坐骑的下标
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Count; i++)
            {
                // The entry is matched on m_Index, not list position, and only the first match is
                // marked.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_RideList[i].m_Index == rideindex)
                {
                    GameMain.m_sGameMain.m_Me.m_Data.m_RideList[i].m_Rided = true;
                    break;
                }
            }
            // RideManager is flagged even if no entry matched.
            RideManager.Get().m_NeedUpdate = true;
        }

    }

    // 拆包处理
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();

        // 错误码
        errorcode = NetMsg.UnFormatByte();
        roleid = NetMsg.UnFormatInt64();
        rideindex = NetMsg.UnFormatInt();
        EndUnFormat();
    }
}
