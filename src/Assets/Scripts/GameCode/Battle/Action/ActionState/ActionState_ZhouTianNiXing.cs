/*
 * Action state for ACTION_TYPE_ZhouTianNiXing: entering calls DoZhouTianNiXing and sets attacking,
 * Excute forwards to OnZhouTianNiXing, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_ZhouTianNiXing : ObjActionState
{
    public ActionState_ZhouTianNiXing(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ZhouTianNiXing;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoZhouTianNiXing();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnZhouTianNiXing();
    }
}
