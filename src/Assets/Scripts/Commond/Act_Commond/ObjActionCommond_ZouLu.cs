/// <summary>
/// Passed to AddActCmd when built. Executing fails while m_bSkillMove is set; otherwise it enters
/// state 23 and calls ProcActCmd.
/// </summary>
public class ObjActionCommond_ZouLu : ObjActionCommond
{
	public ObjActionCommond_ZouLu(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute())
		{
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState(23);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
