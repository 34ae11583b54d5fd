/*
 * Passed to AddActCmd when built. Executing fails while m_bSkillMove is set; otherwise it enters
 * state 33, then calls ProcActCmd.
 */
using UnityEngine;

public class ObjActionCommand_Talk : ObjActionCommond
{
	public ObjActionCommand_Talk(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute())
		{
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState(33);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
