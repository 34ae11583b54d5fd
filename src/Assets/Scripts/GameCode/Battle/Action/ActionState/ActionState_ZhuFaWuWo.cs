/*
 * Action state for ACTION_TYPE_ZhuFaWuWo: entering calls DoZhuFaWuWo and sets attacking, Excute
 * forwards to OnZhuFaWuWo, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_ZhuFaWuWo : ObjActionState
{
    public ActionState_ZhuFaWuWo(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ZhuFaWuWo;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoZhuFaWuWo();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnZhuFaWuWo();
    }
}
