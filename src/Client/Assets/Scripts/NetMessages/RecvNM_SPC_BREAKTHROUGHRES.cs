/*
 * Applies a break-through result made up of an error byte, a target role id, points and level. On
 * success, id -1 writes to the player data, while any other id writes to the matching general in
 * m_GeneralDic when found. If BreakThroughManager is showing that same target, it compares levels,
 * shows a flow word, stores the new level and points, and refreshes the slider and label. Nonzero
 * codes are only logged.
 */
using UnityEngine;
public class RecvNM_SPC_BREAKTHROUGHRES : NetMsg
{

    byte iErrorID;
    int iDestRoleId;
    int iBreakThroughPoint;
    int iBreakThroughLevel;

    public RecvNM_SPC_BREAKTHROUGHRES()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_BREAKTHROUGHRES;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_BREAKTHROUGHRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        //返回突破结果（0:成功，1:不可以突破，等级不足，2:不可以突破，需提升玩家等级，3:金钱不足，4:没有此角色）
        if (iErrorID == 0)
        {
            // The value -1 stands for the player here. An id missing from m_GeneralDic skips the
            // data update, but the manager block below still runs.
            if (iDestRoleId == -1)
            {
                GameMain.GetMe().m_PlayerData.m_iBreakThroughPoint = iBreakThroughPoint;
                GameMain.GetMe().m_PlayerData.m_iBreakThroughLevel = iBreakThroughLevel;
            }
            else
            {
                DataGeneral dg;
                if (GameMain.GetMe().m_Data.m_GeneralDic.TryGetValue(iDestRoleId, out dg))
                {
                    dg.m_iBreakThroughLevel = iBreakThroughLevel;
                    dg.m_iBreakThroughPoint = iBreakThroughPoint;
                }
            }


            // With a cached curDestBTLv of 3 and a received level of 3, flow word 10134 shows.
            // With 3 then 4, flow word 10135 shows and PlayCrossAnimation runs.
            if (BreakThroughManager.Get().m_btData.curDestId == iDestRoleId)
            {
                if (BreakThroughManager.Get().m_btData.curDestBTLv == iBreakThroughLevel)
                {
                    ScreenFlowWordMgr.Get().Add(10134);
                }
                else
                {
                    ScreenFlowWordMgr.Get().Add(10135);
                    //突破成功特效动画
                    BreakThroughManager.Get().m_btBroad.PlayCrossAnimation();
                }
                // The cache is written only after the comparison, because the comparison needs the
                // previous level.
                BreakThroughManager.Get().m_btData.curDestBTLv = iBreakThroughLevel;
                BreakThroughManager.Get().m_btData.curDestBTPoint = iBreakThroughPoint;
                if (BreakThroughManager.Get().m_btBroad != null)
                {
                    BreakThroughManager.Get().m_btBroad.SetSliderValue();
                    BreakThroughManager.Get().m_btBroad.SetLevelLabel();
                }
            }

        }
        else
        {
            Debug.Log("BreakThroughRes Error: " + iErrorID);
        }

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iErrorID = UnFormatByte();
        iDestRoleId = UnFormatInt();
        iBreakThroughPoint = UnFormatInt();
        iBreakThroughLevel = UnFormatInt();

        EndUnFormat();
    }
}
