/*
 * Action state for ACTION_TYPE_Talk: entering calls DoTalk and sets attacking, Excute forwards to
 * OnTalk, and leaving clears the action, calls LeaveTalk and unsets attacking.
 */
using UnityEngine;

public class ActionState_Talk : ObjActionState
{
    public ActionState_Talk(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_Talk;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoTalk();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.LeaveTalk();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnTalk();
    }
}
