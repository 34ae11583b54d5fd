/*
 * Plain data for one activity: ActivityYYNew holds its text, state, remaining time, spend totals
 * and six stage slots, each a StageAwardDataNew listing singleawarddatanew id and count pairs.
 */
using System.Collections.Generic;

//单个活动的数据
public class  ActivityYYNew
{
	//Ui按钮脚本
	public ActivityYYNewBtn m_yyBtn;
	//活动类型（目前没有配置加载，服务器会传对过来）
	public ActivityTypeNew m_activityType = ActivityTypeNew.LEVELUP;
	public int m_iActivityId;
	public string m_strTitle;
	public string m_strBeginDate;
	public string m_strEndDate;
	public string m_strContent;
	public string m_strRemark1;
	public string m_strRemark2;
	
	public MarketActivityStateNew	m_State; // 活动的状态（仅供新开发的活动界面使用）
	
	public float m_remainDay = 1.0f; // 剩余时间
	public int m_remainDays; // 剩余时间，天数
	public int m_iPurchaseeDays;
	public int m_iExpenseDays; //消费了多少金额
	public byte m_curStageId;//当前的领取奖励阶段
	/// <summary>
	/// Both six-element arrays start with null entries, so each stage object and parameter must be
	/// assigned before it is read.
	/// </summary>
	public StageAwardDataNew[] m_stageAward = new StageAwardDataNew[6];//每阶段领取奖励的领取数据
	public string[] m_strParam = new string[6];//活动参数

}

//阶段奖励的数据
public class StageAwardDataNew
{
	public int m_activityId; // 活动ID
	public byte m_stageId;// 阶段ID
	public MarketActivityStageStateNew m_awardState;// 奖励的状态
	public List<singleawarddatanew> m_awardList = new List<singleawarddatanew> ();

}

//存放奖励
public class singleawarddatanew
{
	public int awardid;
	public int awardcount;

	public singleawarddatanew(int id, int count)
	{
		awardid =id;
		awardcount = count;

	}
}
