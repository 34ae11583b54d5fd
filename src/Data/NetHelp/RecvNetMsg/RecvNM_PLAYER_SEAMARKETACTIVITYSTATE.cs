/*
 * Applies per-activity state to the entries loaded by the activity-info message. For each record
 * it reads the activity id, view count and money count, then six remaining-count bytes of which
 * the first five are kept. The kept bytes and the view count go to the first entry whose
 * m_ActivityId matches.
 */
using UnityEngine;
using System;

// 所有活动的状态
public class RecvNM_PLAYER_SEAMARKETACTIVITYSTATE : NetMsg
{
    public RecvNM_PLAYER_SEAMARKETACTIVITYSTATE()
    {
        m_ID = 1147;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_PLAYER_SEAMARKETACTIVITYSTATE();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();
        {
            // 活动数量
            int count = NetMsg.UnFormatInt();
            // 活动Id
            int activityId;
            // 获得物品数量
            int viewCount;
            // 总的动作银币
            int moneyCount;
            byte[] remainCount = null;
            // A negative or zero count reads no records. Each record is consumed in full even when
            // no entry matches, which keeps the next record aligned.
            for (int i = 0; i < count; ++i)
            {
                activityId = NetMsg.UnFormatInt();
                viewCount = NetMsg.UnFormatInt();
                moneyCount = NetMsg.UnFormatInt();

                // A new five-byte array is made for each record, so each matching entry receives
                // its own array.
                remainCount = new byte[5];
                for (int j = 0; j < (5 + 1); ++j)
                {
                    if (j < 5)
                    {
                        remainCount[j] = NetMsg.UnFormatByte();
                    }
                    else
                    {
                        NetMsg.UnFormatByte();
                    }
                }
                // If m_ActivityData has not been set yet, every record is still read and then
                // dropped.
                if (DingHaiShenZhenManager.Get().m_ActivityData != null)
                {
                    for (int l = 0; l < DingHaiShenZhenManager.Get().m_ActivityData.Length; ++l)
                    {
                        if (DingHaiShenZhenManager.Get().m_ActivityData[l].m_ActivityId == activityId)
                        {
                            DingHaiShenZhenManager.Get().m_ActivityData[l].SetDingHaiShenZhenStateData(remainCount, viewCount);
                            break;
                        }
                    }
                }
            }
        }
        EndUnFormat();
    }
    public void DealMsg()
    {
        
    }
  }
