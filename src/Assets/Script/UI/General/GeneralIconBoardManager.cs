/*
 * A singleton shows the draw's results. doWork stores the list and asks for the board. If the
 * board isn't there yet, a LoadCommond polls TickWork until it is, then shows again, which builds
 * the icons. Update releases the list and frees the wish pool once the pool hides its partner box.
 */
using UnityEngine;
using System.Collections.Generic;

// The row of icons of what a wish-pool draw gave (partners, or items with their count), copied from the board's
// template item.
public class GeneralIconBoardManager : UIBase
{
	private static GeneralIconBoardManager m_Manager;

	public GeneralIconBoard board;

	private List<WishPartnerInfo> m_WorkList;
	private List<GameObject> m_IconList = new List<GameObject>();
	private const float m_IconSpace = 80f;

	public static GeneralIconBoardManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new GeneralIconBoardManager();
			m_Manager.Init();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "GeneralIconBoardManager";
		m_SrcName = "GeneralIconBoard";
	}

	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		// The board is asked for only once; later calls just show or hide it.
		if (isShow && !m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		// Before the board arrives, Show only records the open state.
		if (board != null)
		{
			board.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				ShowIcons();
			}
		}
	}

	public void doWork(List<WishPartnerInfo> list)
	{
		m_WorkList = list;
		Show(true);
		if (board == null)
		{
			new LoadCommond(TickWork);
		}
	}

	public override void Update()
	{
		// The pool hides its partners' box once the draw's show is over: it takes the next draw.
		if (m_WorkList != null && !WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan.gameObject.active)
		{
			m_WorkList = null;
			WishPoolManager.Get().NotBusy();
		}
	}

	private bool TickWork()
	{
		if (board == null)
		{
			return false;
		}
		Show(true);
		return true;
	}

	private void ShowIcons()
	{
		// Icons from the previous show are destroyed first, so showing again doesn't pile up
		// copies.
		foreach (GameObject go in m_IconList)
		{
			Object.Destroy(go);
		}
		m_IconList.Clear();
		// The template stays hidden; only its copies are shown.
		board.item.gameObject.SetActiveRecursively(false);
		if (m_WorkList == null)
		{
			return;
		}
		for (int i = 0; i < m_WorkList.Count; i++)
		{
			WishPartnerInfo info = m_WorkList[i];
			GameObject go = Object.Instantiate(board.item.gameObject) as GameObject;
			go.transform.parent = board.item.parent;
			go.transform.localScale = board.item.localScale;
			// Each icon sits m_IconSpace to the right of the one before, e.g. the third at
			// template x + 160.
			go.transform.localPosition = board.item.localPosition + new Vector3(i * m_IconSpace, 0f, 0f);
			go.SetActiveRecursively(true);
			UISprite icon = go.GetComponentInChildren<UISprite>();
			UILabel count = go.GetComponentInChildren<UILabel>();
			// type 1 is a partner, 0 items with a count.
			if (info.type == 1)
			{
				icon.atlas = GameUI.Get().m_HeadsAtlas;
				icon.spriteName = TableManager.Get().GetTableFrom("general_main").GetIniData(info.id.ToString(), "icon");
				count.text = string.Empty;
			}
			else
			{
				icon.atlas = GameUI.Get().m_ItemAtlas;
				icon.spriteName = Item.GetItem(info.id).attribute_normal.spriteName;
				count.text = info.count.ToString();
			}
			m_IconList.Add(go);
		}
	}
}
