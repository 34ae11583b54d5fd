/*
 * Passed to AddActCmd when built. Executing fails while m_bSkillMove is set. Otherwise it enters
 * state 13 when the AI state is STATE_RIDE and state 12 in any other case, then calls ProcActCmd.
 */
using UnityEngine;

public class ObjActionCommond_PaoBu : ObjActionCommond
{
	public ObjActionCommond_PaoBu(MyObj Obj)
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
		if (m_Obj.GetAIState() == OBJ_AI_STATE.STATE_RIDE)
		{
			m_Obj.m_StateMac.ChangeState(13);
		}
		else
		{
			m_Obj.m_StateMac.ChangeState(12);
		}
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
