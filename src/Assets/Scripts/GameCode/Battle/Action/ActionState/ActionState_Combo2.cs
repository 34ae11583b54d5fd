/// <summary>
/// Action state for ACTION_TYPE_Combo2: entering calls DoCombo2 and sets attacking, Excute forwards
/// to OnCombo2, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_Combo2 : ObjActionState
{
    public ActionState_Combo2(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_Combo2;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo2();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnCombo2();
    }
}
