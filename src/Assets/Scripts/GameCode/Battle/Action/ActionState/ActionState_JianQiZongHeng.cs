/*
 * Action state for ACTION_TYPE_JianQiZongHeng: entering calls DoJianQiZongHeng and sets attacking,
 * Excute forwards to OnJianQiZongHeng, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_JianQiZongHeng : ObjActionState
{
    public ActionState_JianQiZongHeng(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_JianQiZongHeng;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJianQiZongHeng();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnJianQiZongHeng();
    }
}
