/// <summary>
/// Action state for ACTION_TYPE_ShenHunJuJi: entering calls DoShenHunJuJi and sets attacking,
/// Excute forwards to OnShenHunJuJi, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_ShenHunJuJi : ObjActionState
{
    public ActionState_ShenHunJuJi(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ShenHunJuJi;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoShenHunJuJi();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnShenHunJuJi();
    }
}
