/*
 * Fills an NpcBaseTalk's paired NPC and player line lists from the npctalk table, using a given
 * talk id, the Talk_ID of a task_main row, or a random id. Each table is fetched once per
 * instance, on first use.
 */
using UnityEngine;
using System;

public class NpcTalkTouch
{
	private int m_TalkId = 0;

	private Table npctalktable = null;
	private Table tasktable = null;
	
	
	public NpcTalkTouch()
	{

	}

	//任务对话
	public void SetTaskTalkContent(int taskid, int npcid, NpcBaseTalk t_BaseTalk)
	{
		if (null == tasktable)
		{
			tasktable = TableManager.Get().GetTableFrom("task_main");
		}
		string taskStr = WindowTaskManager.ParseInttoString(taskid, 4);

		m_TalkId = Convert.ToInt32(tasktable.GetIniData(taskStr, "Talk_ID"));
		SetTalkContent(m_TalkId,t_BaseTalk);
	}

	//随机Talk
	public void SetTalkContent(int talkid, NpcBaseTalk t_BaseTalk)
	{
		if (null == npctalktable)
		{
			npctalktable = TableManager.Get().GetTableFrom("npctalk");
		}
		m_TalkId = talkid ;
        t_BaseTalk.m_NpcTalkList.Clear();
        t_BaseTalk.m_MeTalkList.Clear();
		// The bound is read again on every pass and halved by integer division, so sent_num 5
		// gives pairs n1/p1 and n2/p2, and the fifth sentence is skipped.
		for (int i = 0; i < Convert.ToInt32(npctalktable.GetIniData(m_TalkId.ToString(), "sent_num")) / 2; i++)
		{
			t_BaseTalk.m_NpcTalkList.Add(npctalktable.GetIniData(m_TalkId.ToString(), ("n" + (i + 1)).ToString()));
			t_BaseTalk.m_MeTalkList.Add(npctalktable.GetIniData(m_TalkId.ToString(), ("p" + (i + 1)).ToString()));
		}
	}

	//设置随机对话
	public void SetRandomTalkContent(NpcBaseTalk t_BaseTalk)
	{
		if (null == npctalktable)
		{
			npctalktable = TableManager.Get().GetTableFrom("npctalk");
		}
		// The int overload excludes the upper bound, so ran runs from 1 to 10.
		int ran = UnityEngine.Random.Range(1, 11);
		m_TalkId  = 200000 + ran;//200001-200010
		SetTalkContent(m_TalkId, t_BaseTalk);
	}



}
