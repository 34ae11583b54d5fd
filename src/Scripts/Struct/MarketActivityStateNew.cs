public enum MarketActivityStateNew
{
    /// <summary>
    /// Values are explicit, so reordering members keeps these numbers stable.
    /// </summary>
    NORMAL		= 0,	// 普通状态
    NEW			= 1,	// 新活动状态
	FINISHED	= 2,	// 今天已完成
	GOTAWARD	= 3,	// 今天已领取所有奖励
	OVER		= 4,	// 当前所有阶段结束，活动结束，
}
