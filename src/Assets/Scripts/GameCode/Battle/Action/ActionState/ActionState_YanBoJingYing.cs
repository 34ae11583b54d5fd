/*
 * Action state for ACTION_TYPE_YanBoJingYing: entering calls DoYanBoJingYing and sets attacking,
 * Excute forwards to OnYanBoJingYing, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_YanBoJingYing : ObjActionState
{
    public ActionState_YanBoJingYing(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_YanBoJingYing;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoYanBoJingYing();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnYanBoJingYing();
    }
}
