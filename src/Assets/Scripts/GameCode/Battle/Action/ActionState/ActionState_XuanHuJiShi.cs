/*
 * Action state for ACTION_TYPE_XuanHuJiShi: entering calls DoXuanHuJiShi and sets attacking,
 * Excute forwards to OnXuanHuJiShi, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_XuanHuJiShi : ObjActionState
{
    public ActionState_XuanHuJiShi(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_XuanHuJiShi;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoXuanHuJiShi();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnXuanHuJiShi();
    }
}
