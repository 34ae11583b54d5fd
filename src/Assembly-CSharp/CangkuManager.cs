/*
 * Controls the storage board and answers questions about stored items, which are kept in the
 * player's item list at index 2. Show(bool) loads the board once and calls OpenOrClose each time
 * it is opened; the parameterless Show toggles it, and opens it if the board doesn't exist yet.
 */
using System.Collections;
using UnityEngine;

public class CangkuManager : UIBase
{
	public CangkuManager()
	{
	}

	public static CangkuManager Get()
	{
		if (CangkuManager.m_Manager == null)
		{
			CangkuManager.m_Manager = new CangkuManager();
		}
		return CangkuManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "CangkuManager";
		base.m_SrcName = "CangkuBroad";
	}

	public override void Show(bool isShow)
	{
		this.m_isOpen = isShow;
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName);
		}
		if (this.mbd != null)
		{
			this.mbd.GetComponent<UIPanel>();
			this.mbd.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				Vector3 localPosition = this.mbd.transform.localPosition;
				this.mbd.transform.localPosition = localPosition;
				this.mbd.OpenOrClose();
			}
		}
	}

	public override void Show()
	{
		if (this.mbd == null)
		{
			this.Show(true);
			return;
		}
		this.Show(!this.mbd.gameObject.active);
	}

	/// <summary>
	/// Adds up counts over every entry with the given item number, so split stacks combine (stacks
	/// of 5 and 3 give 8); a missing list gives 0.
	/// </summary>
	public int GetTypeItemCountInCangku(int itemid)
	{
		int num = 0;
		ArrayList arrayList = GameMain.m_sGameMain.m_Me.m_ItemList[2];
		if (arrayList != null)
		{
			foreach (object obj in arrayList)
			{
				Item item = (Item)obj;
				if (item.attribute_normal.itemNumber == (long)itemid)
				{
					num += item.attribute_normal.count;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Full when the capacity from GetCangkuItemCount is no more than the number of stored entries,
	/// e.g. 20 slots holding 20 entries.
	/// </summary>
	public bool IsStoreFull()
	{
		int count = GameMain.m_sGameMain.m_Me.m_ItemList[2].Count;
		int cangkuItemCount = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
		return cangkuItemCount <= count;
	}

	/// <summary>
	/// True as soon as any stored entry has the item number.
	/// </summary>
	public bool IsHaveItem(long ItemId)
	{
		foreach (object obj in GameMain.m_sGameMain.m_Me.m_ItemList[2])
		{
			Item item = (Item)obj;
			if (ItemId == item.attribute_normal.itemNumber)
			{
				return true;
			}
		}
		return false;
	}

	private static CangkuManager m_Manager;

	public CangkuBroad mbd;
}
