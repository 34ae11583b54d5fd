/*
 * Rebuilds the guard-war ranking list from the server. UnFomatMsg reads a count followed by that
 * many GUID, name and score records into m_Datas. DealMsg then hands the list to GuardWarManager,
 * reapplies the stored own row and refreshes the reward button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RecvNM_ACTIVITY_GUARDWARRANKINGTOPTEN : NetMsg
{
    /// <summary>
    /// Replaced with a new list on each parse, so rows never carry over between messages.
    /// </summary>
    private List<GuardWarHonourData> m_Datas;

    public RecvNM_ACTIVITY_GUARDWARRANKINGTOPTEN()
    {
        this.m_ID = (short)0x458;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ACTIVITY_GUARDWARRANKINGTOPTEN();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        this.DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        int count = NetMsg.UnFormatInt();
        this.m_Datas = new List<GuardWarHonourData>();
        for (int i = 0; i < count; i++)
        {
            GuardWarHonourData item = new GuardWarHonourData();
            long userGUID = NetMsg.UnFormatInt64();
            string userName = NetMsg.UnFormatString();
            long score = NetMsg.UnFormatInt64();
            // The loop position i is passed as the rank, so the first record gets 0.
            item.SetData(i, userGUID, userName, score);
            this.m_Datas.Add(item);
        }
        NetMsg.EndUnFormat();
    }

    public void DealMsg()
    {
        GuardWarManager.Get().SetDataShow(this.m_Datas);
        // Reapplies the manager's stored own row after the list is replaced, because this message
        // carries no data for the local player.
        GuardWarManager.Get().SetMyselfData(GuardWarManager.Get().m_MyselfCellData);
        GuardWarManager.Get().ResetRewardButtonState();
    }
}
