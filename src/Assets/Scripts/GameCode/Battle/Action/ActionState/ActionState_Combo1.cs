/// <summary>
/// Action state for ACTION_TYPE_Combo1: entering calls DoCombo1 and sets attacking, Excute forwards
/// to OnCombo1, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_Combo1 : ObjActionState
{
    public ActionState_Combo1(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_Combo1;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo1();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnCombo1();
    }
}
