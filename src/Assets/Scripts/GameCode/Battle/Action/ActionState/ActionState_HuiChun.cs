/// <summary>
/// Action state for ACTION_TYPE_HuiChun: entering calls DoHuiChun and sets attacking, Excute
/// forwards to OnHuiChun, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_HuiChun : ObjActionState
{
    public ActionState_HuiChun(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_HuiChun;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoHuiChun();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnHuiChun();
    }
}
