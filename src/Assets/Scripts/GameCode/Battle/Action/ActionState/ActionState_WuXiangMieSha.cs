/// <summary>
/// Action state for ACTION_TYPE_WuXiangMieSha: entering calls DoWuXiangMieSha and sets attacking,
/// Excute forwards to OnWuXiangMieSha, and leaving clears the action and unsets attacking.
/// </summary>
public class ActionState_WuXiangMieSha : ObjActionState
{
    public ActionState_WuXiangMieSha(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_WuXiangMieSha;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoWuXiangMieSha();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnWuXiangMieSha();
    }
}
