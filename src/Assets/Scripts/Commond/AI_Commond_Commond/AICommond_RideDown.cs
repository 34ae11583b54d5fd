/*
 * Passed to AddAICmd when built. Executing sets AI state 3, then calls ProcAICmd.
 */
using UnityEngine;

public class AICommond_RideDown : AICommond
{
	public AICommond_RideDown(ObjMonster Obj)
	{
		m_Obj = Obj;
		m_Obj.AddAICmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_AIMac.ChangeState(3);
		m_Obj.ProcAICmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
