/*
 * Applies a saved training result. On code 0, the four stats go to the player data when the role
 * id is -1, or otherwise to the matching general, and then NewTrainManager shows the new
 * attributes. Codes 1 to 5 each show a flow word, and other codes do nothing.
 */
using UnityEngine;

public class RecvNM_SPC_NEWTRAINSAVERES : NetMsg
{

    byte iErrorID;//0:成功;1:tryPointRemain不够;2:金钱不够;3:元宝不够;4:没有此角色;5:背包空间不够
    int iDestRoleId;
    int Hp;
    int Attack;
    int Def;
    int Roar;

    public RecvNM_SPC_NEWTRAINSAVERES()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_NEWTRAINSAVERES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_NEWTRAINSAVERES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        switch (iErrorID)
        {
            case 0:
                if (iDestRoleId == -1)
                {
                    GameMain.GetMe().m_PlayerData.m_MaxHp = Hp;
                    GameMain.GetMe().m_PlayerData.m_PhyAttack = Attack;
                    GameMain.GetMe().m_PlayerData.m_PhyDefense = Def;
                    GameMain.GetMe().m_PlayerData.m_Roar = Roar;
                }
                else
                {
                    DataGeneral dg;
                    // A missing general logs text 10140 and returns before ShowNewAttr, so neither
                    // the data nor the view changes.
                    if (!GameMain.GetMe().m_Data.m_GeneralDic.TryGetValue(iDestRoleId, out dg))
                    {
                        Debug.Log(GameUI.Get().GetDicText(10140));
                        return;
                    }
                    dg.m_iMaxHp = Hp;
                    dg.m_iAttack = Attack;
                    dg.m_iDefense = Def;
                    dg.m_iRoar = Roar;
                }

                // ShowNewAttr receives -1 for the player as well as real general ids.
                NewTrainManager.Get().ShowNewAttr(iDestRoleId);

                break;
            // The cases are not in numeric order, since each code is matched by value alone.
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

        // All six fields are read even on failure, so the body is always fully consumed.
        iErrorID = UnFormatByte();
        iDestRoleId = UnFormatInt();
        Hp = UnFormatInt();
        Attack = UnFormatInt();
        Def = UnFormatInt();
        Roar = UnFormatInt();

        EndUnFormat();
    }
}
