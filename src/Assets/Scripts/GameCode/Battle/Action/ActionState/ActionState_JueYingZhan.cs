/*
 * Action state for ACTION_TYPE_JueYingZhan: entering calls DoJueYingZhan and sets attacking,
 * Excute forwards to OnJueYingZhan, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_JueYingZhan : ObjActionState
{
    public ActionState_JueYingZhan(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_JueYingZhan;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJueYingZhan();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnJueYingZhan();
    }
}
