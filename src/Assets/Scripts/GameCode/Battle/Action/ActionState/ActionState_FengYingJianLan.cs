/*
 * Action state for ACTION_TYPE_FengYingJianLan: entering calls DoFengYingJianLan and turns on the
 * send-move, skill-move and attacking flags, Excute forwards to OnFengYingJianLan, and leaving
 * clears the action and turns all three off.
 */
using UnityEngine;

public class ActionState_FengYingJianLan : ObjActionState
{
    public ActionState_FengYingJianLan(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_FengYingJianLan;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoFengYingJianLan();
        m_Obj.SetSendMove(true);
        m_Obj.SetSkillMove(true);
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetSendMove(false);
        m_Obj.SetSkillMove(false);
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnFengYingJianLan();
    }
}
