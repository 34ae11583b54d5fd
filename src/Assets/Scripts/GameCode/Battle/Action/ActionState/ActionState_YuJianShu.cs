/*
 * Action state for ACTION_TYPE_YuJianShu: entering calls DoYuJianShu and sets attacking, Excute
 * forwards to OnYuJianShu, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_YuJianShu : ObjActionState
{
    public ActionState_YuJianShu(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_YuJianShu;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoYuJianShu();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnYuJianShu();
    }
}
