/*
 * Daily loop-task state: remaining time, opened flag, finished count, limits, yuanbao costs,
 * accept level and free-refresh VIP level, plus per-task details. The defaults set the initial
 * limits and costs.
 */
using System.Collections.Generic;

public class LoopTaskData
{
	public short				m_remainTime = 0;	// 所有循环任务的剩余时间
	public bool 				m_isopened = false;	// 是否已经开启每日循环任务(是否是因为接受过一次循环任务)
	public int					m_finishedCount = 0;	// 今天完成过的任务个数
	
	public int					m_finishLimit = 4;	// 完成上限
	public int					m_acceptLimit = 1;	// 领取任务上限
	
	public int					m_yuanbaofinishtaskid = 0;	// 元宝完成任务
	public int					m_ybfinishcost = 10;		// 元宝完成任务
	
	public int					m_ybrefreshcost = 10;	// 元宝刷新
	
	public int 					m_acceptLevel	= 20; 	// 接受任务的玩家的等级
	
	public int					m_freerefreshvip = 2;

    // 每日循环任务的详细信息列表
	public List<LoopTaskDetail> m_lptDetailList = new List<LoopTaskDetail>();
}
