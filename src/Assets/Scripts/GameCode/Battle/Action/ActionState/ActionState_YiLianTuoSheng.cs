/// <summary>
/// Action state for ACTION_TYPE_YiLianTuoSheng: entering calls DoYiLianTuoSheng and sets attacking,
/// Excute forwards to OnYiLianTuoSheng, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_YiLianTuoSheng : ObjActionState
{
    public ActionState_YiLianTuoSheng(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_YiLianTuoSheng;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoYiLianTuoSheng();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnYiLianTuoSheng();
    }
}
