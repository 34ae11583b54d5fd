using UnityEngine;
using System.Collections;

// The warehouse: a cell per storage slot, bagItemNumber of them open, each item shown in the cell of its index.
public class CangkuBroad : MonoBehaviour
{
	public GameObject[] m_itemList;

	private int m_bagItemNumber;

	public int bagItemNumber
	{
		get { return m_bagItemNumber; }
		set
		{
			m_bagItemNumber = value;
			ShowCurrentPanel(true);
		}
	}

	void Start()
	{
		m_bagItemNumber = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
		CangkuManager.Get().mbd = this;
		GameUI.Get().m_GameList.Add(CangkuManager.Get());
		CangkuManager.Get().Show(CangkuManager.Get().m_isOpen);
	}

	// Called each time the warehouse opens.
	public void OpenOrClose()
	{
		RefreshItemList();
		ShowCurrentPanel(false);
	}

	public void RefreshItemList()
	{
		foreach (GameObject go in m_itemList)
		{
			go.GetComponent<BagItemBroad>().clear();
		}
		ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_STORE - 1];
		foreach (Item item in list)
		{
			if (item.index < m_itemList.Length)
			{
				m_itemList[item.index].GetComponent<BagItemBroad>().Refresh(item);
			}
		}
	}

	// The warehouse is one page (isSaveCurPageNum is the bag's page choice): the open slots show, the others not.
	public void ShowCurrentPanel(bool isSaveCurPageNum)
	{
		if (!gameObject.active)
		{
			return;
		}
		for (int i = 0; i < m_itemList.Length; i++)
		{
			m_itemList[i].SetActiveRecursively(i < m_bagItemNumber);
		}
	}
}
