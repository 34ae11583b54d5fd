/// <summary>
/// Building it calls ClearActCmd before adding itself, then ClearAICmd. It marks the object dead
/// and enters state 22 at once. Executing only calls ProcActCmd, and only when allowed.
/// </summary>
public class ObjActionCommond_SiWang : ObjActionCommond
{
	public ObjActionCommond_SiWang(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.ClearActCmd();
		m_Obj.AddActCmd(this);
		m_Obj.ClearAICmd();
		m_Obj.m_IsDead = true;
		m_Obj.m_StateMac.ChangeState(22);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute())
		{
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
