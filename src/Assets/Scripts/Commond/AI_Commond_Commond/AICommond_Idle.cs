/*
 * Clears the waypoints and pins the goal to the current position. Executing sets AI state 0, then
 * calls ProcAICmd.
 */
using UnityEngine;

public class AICommond_Idle : AICommond
{
	public AICommond_Idle(ObjMonster Obj)
	{
		m_Obj = Obj;
		m_Obj.AddAICmd(this);
		m_Obj.m_WayPointList.Clear();
		m_Obj.m_GPos = m_Obj.GetPosition();
		m_Obj.m_ReachTargetDist = 0.01f;
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_AIMac.ChangeState(0);
		m_Obj.ProcAICmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
