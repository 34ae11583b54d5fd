/*
 * A second queue, separate from CommondManager, for work to run once after entering a new scene.
 * Each NextSceneCommond adds itself to the singleton manager when constructed. Excute runs and
 * destroys the commands in insertion order and empties the list; there is no result, so nothing is
 * retried.
 */
using System.Collections;
using UnityEngine;

// 切换场景时运行的命令
// 进入下张地图后要执行的命令
public class NextSceneCommond
{
	public NEXTSCENE_COMMOND_TYPE m_CommondType; // 指令类型

	public NextSceneCommond()
	{
		NextSceneCommondManager.Get().AddCommond(this);
	}
	
	public virtual void Destory()
	{
	}
	
	public virtual void Excute()
	{
	}
}

public class NextSceneCommondManager
{
	public ArrayList m_CommondList;
	public static NextSceneCommondManager m_sNSCMDManager = null;
	
	public NextSceneCommondManager()
	{
		m_CommondList = new ArrayList();
	}
	
	public void	Init()
	{
		
	}
	
	// 加入事件处理列表
	public	void	AddCommond(NextSceneCommond Cmd)
	{
		m_CommondList.Add(Cmd);
	}
	
	// 移除事件处理列表
	public void DellCommond( NextSceneCommond Cmd )
	{
		if (m_CommondList != null) {
			m_CommondList.Remove(Cmd);
		}
	}
	
	// 更新
	public void	Excute()
	{
		// The loop re-reads Count, so commands created while it runs are executed in this same
		// pass.
		while ( m_CommondList.Count != 0 )
		{
			(m_CommondList[0] as NextSceneCommond).Excute();
			(m_CommondList[0] as NextSceneCommond).Destory();
			m_CommondList.RemoveAt(0);
		}
		Clear();
	}
	
	public void	Clear()
	{
		m_CommondList.Clear();
		m_CommondList.TrimToSize();
	}

	public void Clear(NEXTSCENE_COMMOND_TYPE type)
	{
		for (int i = 0; i < m_CommondList.Count; i++) {
			if ((m_CommondList[i] as NextSceneCommond).m_CommondType != type) {
				continue;
			}
			(m_CommondList[i] as NextSceneCommond).Destory();
			m_CommondList.RemoveAt(i);
			--i;
		}
	}

	public static NextSceneCommondManager Get()
	{
		if (m_sNSCMDManager == null) {
			m_sNSCMDManager = new NextSceneCommondManager();
		}
		return m_sNSCMDManager;
	}
}
