/// <summary>
/// Action state for ACTION_TYPE_NiePanZhiQu: entering calls DoNiePanZhiQu and sets attacking,
/// Excute forwards to OnNiePanZhiQu, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_NiePanZhiQu : ObjActionState
{
    public ActionState_NiePanZhiQu(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_NiePanZhiQu;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoNiePanZhiQu();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnNiePanZhiQu();
    }
}
