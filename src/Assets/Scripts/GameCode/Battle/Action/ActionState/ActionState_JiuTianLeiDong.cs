/*
 * Action state for ACTION_TYPE_JiuTianLeiDong: entering calls DoJiuTianLeiDong and sets attacking,
 * Excute forwards to OnJiuTianLeiDong, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_JiuTianLeiDong : ObjActionState
{
    public ActionState_JiuTianLeiDong(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_JiuTianLeiDong;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJiuTianLeiDong();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnJiuTianLeiDong();
    }
}
