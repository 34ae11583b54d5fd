/*
 * Action state for ACTION_TYPE_DianYao: entering calls DoDianYao and sets attacking, Excute
 * forwards to OnDianYao, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_DianYao : ObjActionState
{
    public ActionState_DianYao(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_DianYao;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoDianYao();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnDianYao();
    }
}
