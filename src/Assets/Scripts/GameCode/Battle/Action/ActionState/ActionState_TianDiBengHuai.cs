/// <summary>
/// Action state for ACTION_TYPE_TianDiBengHuai: entering calls DoTianDiBengHuai and sets attacking,
/// Excute forwards to OnTianDiBengHuai, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_TianDiBengHuai : ObjActionState
{
    public ActionState_TianDiBengHuai(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_TianDiBengHuai;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoTianDiBengHuai();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnTianDiBengHuai();
    }
}
