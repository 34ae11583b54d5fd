/*
 * Sets a monster's attack target and queues itself with AddAICmd. Executing switches the AI
 * machine to state 1, then calls ProcAICmd.
 */
using UnityEngine;

public class AICommond_Attack : AICommond
{
	public ObjMonster m_Target;

	public AICommond_Attack(ObjMonster Obj, ObjMonster Target)
	{
		m_Obj = Obj;
		m_Target = Target;
		if (m_Target != null)
		{
			// Changing to a target with a different GUID first sends an interrupt-skill message
			// for the attacker.
			if (m_Obj.m_Target != null && m_Obj.m_Target.GetGUID() != m_Target.GetGUID())
			{
				InterruptSkillMsg interruptSkillMsg = new InterruptSkillMsg();
				interruptSkillMsg.m_GUID = m_Obj.GetGUID();
				interruptSkillMsg.Send();
			}
			m_Obj.m_Target = m_Target;
			if (m_Obj.m_Type == OBJ_TYPE.OBJ_TYPE_ME)
			{
				SkillManager.Get().m_currentComboSkillMsgSend = false;
			}
			m_Obj.m_ReachTargetDist = 1f;
		}
		m_Obj.AddAICmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		m_Obj.m_AIMac.ChangeState(1);
		m_Obj.ProcAICmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
