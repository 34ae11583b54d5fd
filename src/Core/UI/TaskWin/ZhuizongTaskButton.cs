using UnityEngine;

// The "claim" button of a tracked task (ZhuizongGoal.m_zzBtn): asks for the finished task's reward.
public class ZhuizongTaskButton : MonoBehaviour
{
	void OnClick()
	{
		ZhuizongGoal goal = NGUITools.FindInParents<ZhuizongGoal>(gameObject);
		WindowTaskManager.Get().GetPrize(goal.ts.taskID);
	}
}
