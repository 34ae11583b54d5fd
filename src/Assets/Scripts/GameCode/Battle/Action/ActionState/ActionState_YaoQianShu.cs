/// <summary>
/// Action state for ACTION_TYPE_YaoQianShu: entering calls DoYaoQianShu and sets skill-move, Excute
/// forwards to OnYaoQianShu, and leaving only unsets skill-move, with no ClearAction call and no
/// attacking flag.
/// </summary>
public class ActionState_YaoQianShu : ObjActionState
{
    public ActionState_YaoQianShu(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_YaoQianShu;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoYaoQianShu();
        m_Obj.SetSkillMove(true);
    }

    public override void Excute()
    {
        m_Obj.OnYaoQianShu();
    }

    public override void LeaveState()
    {
        m_Obj.SetSkillMove(false);
    }
}
