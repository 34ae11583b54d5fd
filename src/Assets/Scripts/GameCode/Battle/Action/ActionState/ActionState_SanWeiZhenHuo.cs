/*
 * Action state for ACTION_TYPE_SanWeiZhenHuo: entering calls DoSanWeiZhenHuo and sets attacking,
 * Excute forwards to OnSanWeiZhenHuo, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_SanWeiZhenHuo : ObjActionState
{
    public ActionState_SanWeiZhenHuo(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_SanWeiZhenHuo;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoSanWeiZhenHuo();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnSanWeiZhenHuo();
    }
}
