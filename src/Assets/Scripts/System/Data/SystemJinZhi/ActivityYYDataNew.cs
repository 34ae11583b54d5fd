using System.Collections.Generic;
using UnityEngine;

//全部活动的数据
public class ActivityYYDataNew
{
	//活动数量
	public int m_iActivityCount;
	//阶段最大值
	public int m_MaxStage = 6;
	//存储活动的结构体
	public Dictionary<int,ActivityYYNew> m_activityDic = new Dictionary<int, ActivityYYNew>();
	//对应index 活动ID
	public List<int> m_activityIdList = new List<int>();
}
