/// <summary>
/// Action state for ACTION_TYPE_JiuSiYiSheng: entering calls DoJiuSiYiSheng and sets attacking,
/// Excute forwards to OnJiuSiYiSheng, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_JiuSiYiSheng : ObjActionState
{
    public ActionState_JiuSiYiSheng(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_JiuSiYiSheng;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJiuSiYiSheng();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnJiuSiYiSheng();
    }
}
