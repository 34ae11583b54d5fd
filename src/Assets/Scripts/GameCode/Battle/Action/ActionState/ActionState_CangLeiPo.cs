/*
 * Action state for ACTION_TYPE_CangLeiPo: entering calls DoCangLeiPo and sets attacking, Excute
 * forwards to OnCangLeiPo, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_CangLeiPo : ObjActionState
{
    public ActionState_CangLeiPo(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_CangLeiPo;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoCangLeiPo();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnCangLeiPo();
    }
}
