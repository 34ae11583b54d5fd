/// <summary>
/// Action state for ACTION_TYPE_HanTianDongDi: entering calls DoHanTianDongDi and sets both the
/// attacking and skill-move flags, Excute forwards to OnHanTianDongDi, and leaving clears the
/// action and unsets both flags.
/// </summary>
public class ActionState_HanTianDongDi : ObjActionState
{
    public ActionState_HanTianDongDi(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_HanTianDongDi;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoHanTianDongDi();
        m_Obj.SetAttacking(true);
        m_Obj.SetSkillMove(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
        m_Obj.SetSkillMove(false);
    }

    public override void Excute()
    {
        m_Obj.OnHanTianDongDi();
    }
}
