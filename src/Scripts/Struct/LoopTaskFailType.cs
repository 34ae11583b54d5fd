public enum LoopTaskFailType
{
	/// <summary>
	/// Starts at 1, so 0 matches no member here.
	/// </summary>
	LPTASK_ACCEPT_UPPER_LIMIT = 1,//接取达到上限
	LPTASK_FINISH_UPPER_LIMIT,//完成达到上限
	LPTASK_TOO_FAR,//距离太远
	LPTASK_NOT_ENOUGH_MONEY,//钱不够
	LPTASK_NO_LOOP_TASK,//没有找到可替换的任务
};
