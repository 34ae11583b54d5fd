/*
 * Handles a training trial reply made up of an error byte, a role id and four stat increments. On
 * code 0 it passes them to NewTrainManager.ShowTrainAttr, while codes 1 to 5 show the same flow
 * words as the save reply.
 */
using UnityEngine;
public class RecvNM_SPC_NEWTRAINTRYRES : NetMsg
{

    byte iErrorID;//0:成功;1:tryPointRemain不够;2:金钱不够;3:元宝不够;4:没有此角色;5:背包空间不够
    int iDestRoleID;
    int iHpAdd;
    int iAttackAdd;
    int iDefAdd;
    int iRoarAdd;

    public RecvNM_SPC_NEWTRAINTRYRES()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_NEWTRAINTRYRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_NEWTRAINTRYRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (iErrorID)
        {
            case 0:
                // The increments are only displayed; no player or general field is written in this
                // handler.
                NewTrainManager.Get().ShowTrainAttr(iDestRoleID, iHpAdd, iAttackAdd, iDefAdd, iRoarAdd);
                break;
            case 3:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add(10141);
                break;
            case 4:
                ScreenFlowWordMgr.Get().Add(10140);
                break;
            case 5:
                ScreenFlowWordMgr.Get().Add(20026);
                break;
            case 1:
                //tryPointRemain不够
                ScreenFlowWordMgr.Get().Add(10142);
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // All six fields are read regardless of the code, so the body is always fully consumed.
        iErrorID = UnFormatByte();
        iDestRoleID = UnFormatInt();
        iHpAdd = UnFormatInt();
        iAttackAdd = UnFormatInt();
        iDefAdd = UnFormatInt();
        iRoarAdd = UnFormatInt();

        EndUnFormat();
    }
}
