/// <summary>
/// Action state for ACTION_TYPE_HaiNaTianDi: entering calls DoHaiNaTianDi and sets attacking,
/// Excute forwards to OnHaiNaTianDi, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_HaiNaTianDi : ObjActionState
{
    public ActionState_HaiNaTianDi(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_HaiNaTianDi;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoHaiNaTianDi();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnHaiNaTianDi();
    }
}
