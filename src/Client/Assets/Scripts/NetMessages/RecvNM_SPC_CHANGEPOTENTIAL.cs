/*
 * Updates a role's potential points and reports the change. Role id -1 means the player, and any
 * other id means a general from m_GeneralDic. The difference between the new and old value picks
 * gain or loss texts, which are shown as a flow word and a chat line. The NewTrainManager label is
 * refreshed when it shows that same role.
 */
using UnityEngine;
public class RecvNM_SPC_CHANGEPOTENTIAL : NetMsg
{

    int iRoleID;
    int iPotentialValue;

    public RecvNM_SPC_CHANGEPOTENTIAL()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_CHANGEPOTENTIAL;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_CHANGEPOTENTIAL();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        string tmpName = string.Empty;
        int tmpValue = 0;
        if (iRoleID == -1)
        {
            // Worked example: a stored 40 and a received 55 give tmpValue 15 and the gain texts. A
            // received 30 gives -10, which is shown as 10 with the loss texts.
            tmpValue = iPotentialValue - GameMain.GetMe().m_PlayerData.m_iPotentialPoint;
            GameMain.GetMe().m_PlayerData.m_iPotentialPoint = iPotentialValue;
            tmpName = GameUI.Get().GetDicText(10321);
        }
        else
        {
            DataGeneral dg;
            // An unknown general id leaves tmpValue at 0, so no text shows, although the train
            // label check below can still update.
            if (GameMain.GetMe().m_Data.m_GeneralDic.TryGetValue(iRoleID, out dg))
            {
                tmpValue = iPotentialValue - dg.m_iPotentialPoint;
                dg.m_iPotentialPoint = iPotentialValue;
                tmpName = dg.m_sName;
            }
        }

        if (tmpValue > 0)
        {
            ScreenFlowWordMgr.Get().Add(tmpName + string.Format(GameUI.Get().GetDicText(10136), tmpValue), 0);
            ChatManager.Get().AddSysText(tmpName + string.Format(GameUI.Get().GetDicText(10137), tmpValue));
        }
        else if (tmpValue < 0)
        {

            ScreenFlowWordMgr.Get().Add(tmpName + string.Format(GameUI.Get().GetDicText(10138), -tmpValue), 0);
            ChatManager.Get().AddSysText(tmpName + string.Format(GameUI.Get().GetDicText(10139), -tmpValue));
        }

        //培养界面更新潜力点Label
        if (iRoleID == NewTrainManager.Get().m_newtrainData.curDestId)
        {
            NewTrainManager.Get().m_newtrainData.curDestPotential = iPotentialValue;
            NewTrainManager.Get().UpdatePotentialLabel(); 
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iRoleID = UnFormatInt();
        iPotentialValue = UnFormatInt();

        EndUnFormat();
    }
}
