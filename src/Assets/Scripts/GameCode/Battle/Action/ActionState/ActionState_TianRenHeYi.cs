/*
 * Action state for ACTION_TYPE_TianRenHeYi: entering calls DoTianRenHeYi and sets attacking,
 * Excute forwards to OnTianRenHeYi, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_TianRenHeYi : ObjActionState
{
    public ActionState_TianRenHeYi(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_TianRenHeYi;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoTianRenHeYi();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnTianRenHeYi();
    }
}
