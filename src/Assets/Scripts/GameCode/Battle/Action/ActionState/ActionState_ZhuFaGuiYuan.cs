/*
 * Action state for ACTION_TYPE_ZhuFaGuiYuan: entering calls DoZhuFaGuiYuan and sets attacking,
 * Excute forwards to OnZhuFaGuiYuan, and leaving clears the action and unsets attacking.
 */
using UnityEngine;

public class ActionState_ZhuFaGuiYuan : ObjActionState
{
    public ActionState_ZhuFaGuiYuan(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ZhuFaGuiYuan;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoZhuFaGuiYuan();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnZhuFaGuiYuan();
    }
}
