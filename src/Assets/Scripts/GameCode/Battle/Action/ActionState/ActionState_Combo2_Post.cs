/// <summary>
/// Action state for ACTION_TYPE_Combo2_Post: entering calls DoCombo2Post and sets attacking, Excute
/// forwards to OnCombo2Post, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_Combo2_Post : ObjActionState
{
    public ActionState_Combo2_Post(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_Combo2_Post;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo2Post();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnCombo2Post();
    }
}
