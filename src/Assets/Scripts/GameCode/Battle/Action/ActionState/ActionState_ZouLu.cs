/*
 * Action state for ACTION_TYPE_ZouLu: entering calls DoZouLu and sets send-move, Excute forwards
 * to OnZouLu, and leaving calls DoZhanLi and unsets send-move.
 */
using UnityEngine;

public class ActionState_ZouLu : ObjActionState
{
    public ActionState_ZouLu(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ZouLu;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoZouLu();
        m_Obj.SetSendMove(true);
    }

    public override void LeaveState()
    {
        m_Obj.DoZhanLi();
        m_Obj.SetSendMove(false);
    }

    public override void Excute()
    {
        m_Obj.OnZouLu();
    }
}
