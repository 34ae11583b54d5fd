/*
 * Action state for ACTION_TYPE_JinGangBuHuai: entering calls DoJinGangBuHuai and sets attacking,
 * Excute forwards to OnJinGangBuHuai, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_JinGangBuHuai : ObjActionState
{
    public ActionState_JinGangBuHuai(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_JinGangBuHuai;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJinGangBuHuai();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnJinGangBuHuai();
    }
}
