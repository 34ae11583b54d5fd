/*
 * Reads one result byte for an equipment refine request and maps each RefineEquipRes value to a
 * flow word. Only success also plays the refine animation on the equip board and re-applies the
 * role board's current selection.
 */
using UnityEngine;

public class RecvNM_REFINE_EQUIP_RES : NetMsg
{

    public RecvNM_REFINE_EQUIP_RES()
    {
        m_ID = (int)NETMSGHEADDEFINE.REFINE_EQUIP_RES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_REFINE_EQUIP_RES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // A byte that matches none of the cases shows nothing and changes no state.
        RefineEquipRes res = (RefineEquipRes)UnFormatByte();

        switch(res)
        {
            case RefineEquipRes.REFINEEQUIP_SUCCESS:
                // The equip board is touched only when it exists, and the role board only when it
                // exists and its game object is active. This lets a success reply arrive while
                // either screen is closed.
                ScreenFlowWordMgr.Get().Add(24021);

                //炼化界面如何播放动画
                if (EquipManager.Get().m_EquipBroad != null)
                {
                    EquipManager.Get().m_EquipBroad.ShowLianHuaBoomAni();
                }
                RoleBroad dp = RoleManager.Get().m_Broad;

                if (dp != null && dp.gameObject.active)
                {
                    // Re-applies the role id already selected on the board, passing true as the
                    // second argument.
                    dp.SetSelectData(dp.m_iCurSelRoleId, true);
                }
                break;
            case RefineEquipRes.REFINEEQUIP_NOTENOUGHGOLD:
                ScreenFlowWordMgr.Get().Add(10001);
                break;
            case RefineEquipRes.REFINEEQUIP_NOTEQUIP:
                ScreenFlowWordMgr.Get().Add(24022);
                break;
            case RefineEquipRes.REFINEEQUIP_MAXLV:
                ScreenFlowWordMgr.Get().Add(24028);
                break;
            case RefineEquipRes.REFINEEQUIP_NOTENOUGHITEM:
                ScreenFlowWordMgr.Get().Add(20019);
                break;
            case RefineEquipRes.REFINEEQUIP_INJECT:
                ScreenFlowWordMgr.Get().Add(24029);
                break;
            case RefineEquipRes.REFINEEQUIP_INBATTLEGROUND:
                ScreenFlowWordMgr.Get().Add(24030);
                break;
        }

        EndUnFormat();
    }
}
