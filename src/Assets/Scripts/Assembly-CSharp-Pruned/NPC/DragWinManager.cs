/*
 * Keeps every registered DragWindow in two lists: m_WinList in registration order and m_SortList
 * in stacking order. DragWindow registers itself, and each Tick restacks z whenever a window is
 * marked clicked. Tick also drops destroyed windows and unregisters inactive ones, flagging them
 * so DragWindow.Update can add them back. Get lazily creates the single shared instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragWinManager
{
	public List<DragWindow> m_WinList;

	/// <summary>
	/// The last entry is the most recently clicked window and receives the lowest z.
	/// </summary>
	public List<DragWindow> m_SortList;

	private Vector3 pos = Vector3.zero;

	private Vector3 UpPos = Vector3.zero;

	private Vector3 CurPos = Vector3.zero;

	public static DragWinManager m_DragMgr = null;

	public DragWinManager()
	{
		m_WinList = new List<DragWindow>();
		m_SortList = new List<DragWindow>();
	}

	public static DragWinManager Get()
	{
		if (m_DragMgr == null)
		{
			m_DragMgr = new DragWinManager();
		}
		return m_DragMgr;
	}

	public void AddCom(DragWindow dw)
	{
		m_WinList.Add(dw);
		m_SortList.Add(dw);
	}

	public void RemoveCom(DragWindow dw)
	{
		m_WinList.Remove(dw);
		m_SortList.Remove(dw);
	}

	public void Tick()
	{
		for (int i = 0; i < m_WinList.Count; i++)
		{
			if (m_WinList[i] == null)
			{
				m_SortList.Remove(m_WinList[i]);
				m_WinList.RemoveAt(i);
				i--;
				continue;
			}
			if (m_WinList[i].m_IsClicked)
			{
				m_WinList[i].m_IsClicked = false;
				// The clicked window moves to the end of the stacking order unless it is already
				// there.
				if (m_SortList.IndexOf(m_WinList[i]) != m_WinList.Count - 1)
				{
					m_SortList.Remove(m_WinList[i]);
					m_SortList.Add(m_WinList[i]);
				}
				// Restacks z from the first window: it gets -10 and each later one sits 10 lower,
				// so three windows end at -10, -20 and -30.
				pos = m_SortList[0].transform.localPosition;
				pos.z = -10f;
				m_SortList[0].transform.localPosition = pos;
				for (int j = 1; j < m_SortList.Count; j++)
				{
					if (m_SortList[j - 1] == null)
					{
						m_SortList.RemoveAt(j - 1);
						j--;
					}
					else if (m_SortList[j] == null)
					{
						m_SortList.RemoveAt(j);
						j--;
					}
					else
					{
						UpPos = m_SortList[j - 1].transform.localPosition;
						CurPos = m_SortList[j].transform.localPosition;
						CurPos.z = UpPos.z - 10f;
						m_SortList[j].transform.localPosition = CurPos;
					}
				}
			}
			// The flag lets DragWindow.Update re-register this window once it becomes active
			// again.
			if (!m_WinList[i].gameObject.active)
			{
				m_WinList[i].flag = true;
				RemoveCom(m_WinList[i]);
			}
		}
	}
}
