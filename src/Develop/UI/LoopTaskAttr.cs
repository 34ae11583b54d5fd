using UnityEngine;


/// <summary>
///  day循环任务属性
/// </summary>
public class LoopTaskAttr 
{
	/// <summary>
	/// All three fields start at 0 until filled.
	/// </summary>
	public int m_loopTaskID = 0;	// 任务id
	public int m_taskQuality = 0;	// 任务品质
	public int m_taskState = 0;		// 任务状态
}
