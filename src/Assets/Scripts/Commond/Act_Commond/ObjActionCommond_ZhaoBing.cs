/// <summary>
/// Passed to AddActCmd when built. Executing skips the m_bSkillMove check, enters state 61 and
/// calls ProcActCmd.
/// </summary>
public class ObjActionCommond_ZhaoBing : ObjActionCommond
{
	public ObjActionCommond_ZhaoBing(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_StateMac.ChangeState(61);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
