/*
 * Passed to AddActCmd when built. Executing fails while m_bSkillMove is set; otherwise it enters
 * state 37, then calls ProcActCmd.
 */
using UnityEngine;

public class ObjActionCommond_JiuTianLeiDong : ObjActionCommond
{
	public ObjActionCommond_JiuTianLeiDong(MyObj obj)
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
		m_Obj.m_StateMac.ChangeState(37);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
