/*
 * Base command type and its FIFO queue. Every Commond adds itself to the CommondManager singleton
 * in its constructor. Tick runs each queued command, and those returning EXC_TYPE_OK are destroyed
 * and removed, while any other result keeps the command queued for the next Tick. Clear(type)
 * drops one kind without running it.
 */
using System.Collections;
using UnityEngine;

// 游戏中产生的命令对象，至FIFO列表等待执行。

public class Commond
{
	public COMMOND_TYPE m_CommondType; // 指令类型
	
	public Commond()
	{
		CommondManager.Get().AddCommond(this);
	}

	public virtual void Destory()
	{
	}
	
	public virtual COMMOND_EXC_TYPE Excute()
	{
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

// 指令管理器，将游戏中产生的指令缓存至指令FIFO列表中等待执行
public class CommondManager
{
	public ArrayList m_CommondList;
	public static CommondManager m_sCMDManager = null;
	
	
	public CommondManager()
	{
		m_CommondList = new ArrayList();
	}
	
	public  void	Init()
	{
		
	}
	
	// 加入事件处理列表
	public  void	AddCommond(Commond Cmd)
	{
		m_CommondList.Add(Cmd);
	}
	
	// 移除事件处理列表
	public void DellCommond( Commond Cmd )
	{
		if (m_CommondList == null) return;
		m_CommondList.Remove(Cmd);
	}
	
	// 更新
	public  void	Tick()
	{
		// Count is re-read on each pass, so commands created during a Tick run in that same Tick.
		// Stepping i back after RemoveAt keeps the next element from being skipped.
		for (int i = 0; i < m_CommondList.Count; i++) {
			if ((m_CommondList[i] as Commond).Excute() != COMMOND_EXC_TYPE.EXC_TYPE_OK) {
				continue;
			}
			(m_CommondList[i] as Commond).Destory();
			m_CommondList.RemoveAt(i);
			--i;
		}
	}
	
	public void		Clear()
	{
		m_CommondList.Clear();
		m_CommondList.TrimToSize();
	}

	public void		Clear(COMMOND_TYPE type)
	{
		for (int i = 0; i < m_CommondList.Count; i++) {
			if ((m_CommondList[i] as Commond).m_CommondType != type) {
				continue;
			}
			(m_CommondList[i] as Commond).Destory();
			m_CommondList.RemoveAt(i);
			--i;
		}
	}

	public static CommondManager Get()
	{
		if (m_sCMDManager == null) {
			m_sCMDManager = new CommondManager();
		}
		return m_sCMDManager;
	}
}
