/// <summary>
/// Action state for ACTION_TYPE_ZhuXingWuChang: entering calls DoZhuXingWuChang and sets attacking,
/// Excute forwards to OnZhuXingWuChang, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_ZhuXingWuChang : ObjActionState
{
    public ActionState_ZhuXingWuChang(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_ZhuXingWuChang;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoZhuXingWuChang();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnZhuXingWuChang();
    }
}
