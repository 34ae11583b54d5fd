/// <summary>
/// Action state for ACTION_TYPE_ShiPoTianJing: entering calls DoShiPoTianJing and sets attacking,
/// Excute forwards to OnShiPoTianJing, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_ShiPoTianJing : ObjActionState
{
    public ActionState_ShiPoTianJing(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ShiPoTianJing;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoShiPoTianJing();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnShiPoTianJing();
    }
}
