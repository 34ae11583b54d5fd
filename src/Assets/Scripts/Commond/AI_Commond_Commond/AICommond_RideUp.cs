/*
 * Passed to AddAICmd when built. Executing sets AI state 2, then calls ProcAICmd.
 */
using UnityEngine;

public class AICommond_RideUp : AICommond
{
	public AICommond_RideUp(ObjMonster Obj)
	{
		m_Obj = Obj;
		m_Obj.AddAICmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_AIMac.ChangeState(2);
		m_Obj.ProcAICmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
