/// <summary>
/// Passed to AddActCmd when built. Executing fails while m_bSkillMove is set; otherwise it clears
/// the current state, enters state 15 and calls ProcActCmd.
/// </summary>
public class ObjActionCommond_ShouJi : ObjActionCommond
{
	public ObjActionCommond_ShouJi(MyObj Obj)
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
		m_Obj.m_StateMac.ClearCurrentState();
		m_Obj.m_StateMac.ChangeState(15);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
