/*
 * Loads the list of sea-market activities into DingHaiShenZhenManager. It reads an int count and
 * rejects it if negative or greater than Cnt; otherwise it replaces the activity array with count
 * fresh entries. It then reads one record per activity: four ints, four strings, six type/text
 * string pairs of which only the first five are kept, and two more strings. Each built entry is
 * stored at the slot given by its m_Index. The activity-state message later updates these same
 * entries, matched by activity id.
 */
using UnityEngine;
using System;

// 所有活动的信息
public class RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg : NetMsg
{
    public RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg()
    {
        m_ID = 1145;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_PLAYER_SEAMARKETACTIVITYINFOMsg();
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

        // 活动数量
        int count = NetMsg.UnFormatInt();
        // 每个活动至少占用一个字节，数量不能超过消息长度
        if (count < 0 || count > Cnt)
        {
            // On rejection the manager's previous count and array are left as they were.
            EndUnFormat();
            return;
        }
        DingHaiShenZhenManager.Get().m_ActivityCount = count;
        // Every slot is filled with a placeholder first, so an index that no record lands on still
        // holds an empty entry rather than null.
        DingHaiShenZhenManager.Get().m_ActivityData = new DingHaiShenZhenData[count];
        for (int i = 0; i < count; ++i)
        {
            DingHaiShenZhenManager.Get().m_ActivityData[i] = new DingHaiShenZhenData();
        }

        int activityId = 0;
        int itemId1 = 0;
        string showTime = "";
        string showDate = "";
        string tempRemark = "";
        string tempVipRemark = "";
        string tempInfo = "";
        string tempExtra = "";
        string[] gType;
        string[] gText;
        int isSpecial = 0;
        int priceType = 0;
        // 一个一个解开活动的数据
        for (int i = 0; i < count; ++i)
        {
            DingHaiShenZhenData tempData = new DingHaiShenZhenData();
            // 活动Id
            activityId = NetMsg.UnFormatInt();
            // 类型
            isSpecial = NetMsg.UnFormatInt();
            // 价格类型
            priceType = NetMsg.UnFormatInt();

            // 获得道具Id
            itemId1 = NetMsg.UnFormatInt();

            // 显示时间
            showTime = NetMsg.UnFormatString();

            // 有效日期
            showDate = NetMsg.UnFormatString();

            //活动的备注信息
            tempRemark = NetMsg.UnFormatString();
            //vip条件
            tempVipRemark = NetMsg.UnFormatString();

            // New arrays are made for each record, so no two activities share the same array
            // objects.
            gType = new string[5];
            gText = new string[5];
            // The loop runs six times but keeps five pairs; the sixth type/text pair is read only
            // to move past it.
            for (int g = 0; g < (5 + 1); ++g)
            {
                if (g < 5)
                {
                    gType[g] = NetMsg.UnFormatString();
                    gText[g] = NetMsg.UnFormatString();
                }
                else
                {
                    NetMsg.UnFormatString();
                    NetMsg.UnFormatString();
                }
            }
            tempInfo = NetMsg.UnFormatString();
            tempExtra = NetMsg.UnFormatString();
      
            //把尖括号替换成中括号
            tempVipRemark = tempVipRemark.Replace("<", "[");
            tempVipRemark = tempVipRemark.Replace(">", "]");
            tempData.SetDingHaiShenZhenBaseData(showTime, showDate, tempRemark, tempVipRemark, gType, tempInfo, activityId);
            // The slot comes from tempData.m_Index rather than the loop counter i, so the order of
            // records on the wire does not decide placement.
            DingHaiShenZhenManager.Get().m_ActivityData[tempData.m_Index] = tempData;
        }
        EndUnFormat();
    }
   
    public void DealMsg()
    {
        
    }
}
