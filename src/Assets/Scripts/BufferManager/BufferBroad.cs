using System.Collections.Generic;

// The buff icons of the player's head board (m_MeBuffUIList, MusterBroad) and of the target's board
// (m_ObjectBuffUIList, ObjectNewBroad), and the time format the boards use for remaining times.
public class BufferBroad
{
	private static BufferBroad m_Manager;

	public static List<BuffItem> m_MeBuffUIList = new List<BuffItem>();
	public static List<BuffItem> m_ObjectBuffUIList = new List<BuffItem>();

	public static BufferBroad Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new BufferBroad();
		}
		return m_Manager;
	}

	// A new buff takes the first free icon of its owner's board.
	public void AddBuffUI(BuffObj buff)
	{
		List<BuffItem> list = ListOf(buff.m_Owner.GetObjType());
		foreach (BuffItem item in list)
		{
			if (item.m_Buff == buff)
			{
				return;
			}
		}
		foreach (BuffItem item in list)
		{
			if (item.m_Buff == null)
			{
				item.SetBuff(buff);
				return;
			}
		}
	}

	public void DelBuffUI(BuffObj buff)
	{
		foreach (BuffItem item in ListOf(buff.m_Owner.GetObjType()))
		{
			if (item.m_Buff == buff)
			{
				item.SetBuff(null);
			}
		}
	}

	// Shows obj's buffs in order on its board's icons; the icons left over are hidden.
	public void ShowBuffUI(MyObj obj)
	{
		List<BuffItem> list = ListOf(obj.GetObjType());
		for (int i = 0; i < list.Count; i++)
		{
			list[i].SetBuff(i < obj.m_BuffDataList.Count ? obj.m_BuffDataList[i] : null);
		}
	}

	public void CloseAllBuffUI(OBJ_TYPE type)
	{
		foreach (BuffItem item in ListOf(type))
		{
			item.SetBuff(null);
		}
	}

	List<BuffItem> ListOf(OBJ_TYPE type)
	{
		return type == OBJ_TYPE.OBJ_TYPE_ME ? m_MeBuffUIList : m_ObjectBuffUIList;
	}

	// Milliseconds as hh:mm:ss.
	public string TimeFormat(int ms)
	{
		int seconds = ms / 1000;
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
	}
}
