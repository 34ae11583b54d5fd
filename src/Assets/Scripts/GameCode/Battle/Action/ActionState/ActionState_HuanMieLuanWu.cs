/*
 * Action state for ACTION_TYPE_HuanMieLuanWu: entering calls DoHuanMieLuanWu and sets attacking,
 * Excute forwards to OnHuanMieLuanWu, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_HuanMieLuanWu : ObjActionState
{
    public ActionState_HuanMieLuanWu(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_HuanMieLuanWu;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoHuanMieLuanWu();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnHuanMieLuanWu();
    }
}
