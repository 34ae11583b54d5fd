public enum MarketActivityStageStateNew
{
    UNFINISHED = 0,			// 未完成今天阶段
    FINISHED = 1,			// 已完成今天阶段
    GOTAWARD = 2,			// 已领完今天阶段奖励
	/// <summary>
	/// Numbers differ from MarketActivityStateNew, where FINISHED is 2 and OVER 4.
	/// </summary>
	OVER	= 3,			// 当前阶段活动结束	
}
