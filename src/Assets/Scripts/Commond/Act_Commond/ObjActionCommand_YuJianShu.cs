/// <summary>
/// Passed to AddActCmd when built. Executing skips the m_bSkillMove check, clears the current state
/// and enters state 36.
/// </summary>
public class ObjActionCommand_YuJianShu : ObjActionCommond
{
	public ObjActionCommand_YuJianShu(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_StateMac.ClearCurrentState();
		m_Obj.m_StateMac.ChangeState(36);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
