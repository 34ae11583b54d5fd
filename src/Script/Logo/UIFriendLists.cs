using UnityEngine;
using System.Collections.Generic;

// The friend list of the friend panel: a row per friend copied from the template row, online friends first, then
// offline ones, m_PageSize rows shown at a time; the up and down buttons roll it a row.
public class UIFriendLists : MonoBehaviour
{
	public GameObject m_ItemTemplate;
	public int m_PageSize = 8;
	public float m_RowHeight = 40f;
	[System.NonSerialized]
	public List<UIFriend> onlinefriendlist = new List<UIFriend>();
	[System.NonSerialized]
	public List<UIFriend> offlinefriendlist = new List<UIFriend>();

	private int m_FirstRow = 0;

	// Opening the panel turns on every row (and the template); the page is laid out again.
	void OnEnable()
	{
		Arrange();
	}

	public void Add(FrdBlkInfo info)
	{
		GameObject go = Instantiate(m_ItemTemplate) as GameObject;
		go.name = info.objname;
		go.transform.parent = m_ItemTemplate.transform.parent;
		go.transform.localScale = m_ItemTemplate.transform.localScale;
		UIFriend frd = go.GetComponent<UIFriend>();
		if (frd == null)
		{
			frd = go.AddComponent<UIFriend>();
		}
		frd.SetInfo(info);
		if (info.isonline)
		{
			onlinefriendlist.Add(frd);
		}
		else
		{
			offlinefriendlist.Add(frd);
		}
		Arrange();
	}

	public void Del(FrdBlkInfo info)
	{
		if (!Remove(onlinefriendlist, info))
		{
			Remove(offlinefriendlist, info);
		}
		Arrange();
	}

	// 0 rolls up, 1 rolls down.
	public void Roll(int dir)
	{
		int count = onlinefriendlist.Count + offlinefriendlist.Count;
		if (dir == 0 && m_FirstRow > 0)
		{
			m_FirstRow--;
		}
		else if (dir == 1 && m_FirstRow + m_PageSize < count)
		{
			m_FirstRow++;
		}
		Arrange();
	}

	bool Remove(List<UIFriend> list, FrdBlkInfo info)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].rolename == info.objname)
			{
				Destroy(list[i].gameObject);
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	void Arrange()
	{
		m_ItemTemplate.SetActiveRecursively(false);
		List<UIFriend> all = new List<UIFriend>(onlinefriendlist);
		all.AddRange(offlinefriendlist);
		if (m_FirstRow > Mathf.Max(0, all.Count - m_PageSize))
		{
			m_FirstRow = Mathf.Max(0, all.Count - m_PageSize);
		}
		Vector3 top = m_ItemTemplate.transform.localPosition;
		for (int i = 0; i < all.Count; i++)
		{
			int row = i - m_FirstRow;
			all[i].gameObject.SetActiveRecursively(gameObject.active && row >= 0 && row < m_PageSize);
			all[i].transform.localPosition = top - new Vector3(0f, row * m_RowHeight, 0f);
		}
	}
}
