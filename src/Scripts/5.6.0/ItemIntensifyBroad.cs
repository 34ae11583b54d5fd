/*
 * Drives an equipment screen with two sub-panels in intensifyMenuList, shown one at a time by
 * changeMenu, and a row of head icons in m_touxiang: head 0 is the main character and each later
 * head is a general from m_GeneralArrangeList. Picking a head through SetCurChar fills the
 * EQUMessageList slots, for the main character from bag list 0 filtered by item index and for a
 * general from that general's equip list. Bag list 10 holds the one picked item; menu and
 * character switches clear it, and slot refreshes re-point it at the item now in the same slot.
 * Refresh then forwards to whichever sub-panel is visible, and exit toggles the board and repeats
 * the menu 0 and head 0 setup that Start does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ItemIntensifyBroad : MonoBehaviour
{

	public GameObject[] intensifyMenuList;
	public GameObject[] messageList;
	public GameObject[] m_signList;

	/// <summary>
	/// One display slot per equipment position: slot i shows the i-th entry of tempequlist, and
	/// slots past the end of the list are cleared.
	/// </summary>
	public itensifyMSGItem[] EQUMessageList;

	public bool change = false;
	/// <summary>
	/// Slots per character, and also the width of the item-index window that showFenYeYi filters
	/// with.
	/// </summary>
	public int m_iMaxequcount = 5;
    public BagItemBroad[] equItemZu;

	//以下是宠物/主角装备
	public ArrayList tempequlist = new ArrayList();
	/// <summary>
	/// Index into m_touxiang: 0 is the main character, and k &gt; 0 is entry k-1 of
	/// m_GeneralArrangeList.
	/// </summary>
	private int m_iCurCharIndex;//当前选中角色
	public UIAtlas m_defaultAtlas;
	public UISprite[] m_touxiang;

	private Table general_main;
	private UIAtlas generalatlas;

	/// <summary>
	/// Which entry of intensifyMenuList is shown; it stays -1 until changeMenu runs, and Refresh
	/// and clear act only on 0 or 1.
	/// </summary>
	public int currentIndex = -1;

	// Use this for initialization
	void Start()
	{
		// 装备强化testUI 物品显示源MSG 指向自己
		BagItemMsg.intensifyForMSG = this.gameObject;
		ItemIntensifyManager.Get().mbd = this;
        GameUI.Get().m_GameList.Add(ItemIntensifyManager.Get());
		changeMenu(0);

		// The general table has to be loaded before RefreshCharList, which reads each general's
		// icon from it.
		general_main = TableManager.Get().GetTableFrom("general_main");

		RefreshCharList();
		SetCurChar(0);
		// DontRequireReceiver lets children without SetLabel or SetLabelSize ignore the broadcast
		// instead of raising an error.
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	public void RefreshRoleEquip()
	{
		showFenYeYi();
		this.Refresh();
	}

	void showFenYeYi()
	{
		tempequlist.Clear();

		Item texiao = null;
		// Bag list 10 holds the currently picked item, one entry at most; every menu or character
		// switch empties it.
		if (GameMain.m_sGameMain.m_Me.m_ItemList[10].Count == 1)
		{
			texiao = GameMain.m_sGameMain.m_Me.m_ItemList[10][0] as Item;
		}

		foreach (Item equipitem in GameMain.m_sGameMain.m_Me.m_ItemList[0])
		{

			// Keeps items whose index lies in [m_iCurCharIndex*m_iMaxequcount,
			// (m_iCurCharIndex+1)*m_iMaxequcount): with the default 5, index 0 gives 0..4 and
			// index 1 gives 5..9.
			if (equipitem.index > m_iCurCharIndex * m_iMaxequcount - 1 &&
				equipitem.index < (m_iCurCharIndex + 1) * m_iMaxequcount)
				tempequlist.Add(equipitem);

		}

		int i = 0;
		foreach (Item equipitem in tempequlist)
		{

			EQUMessageList[i].Refresh(equipitem);

			if (texiao != null)
			{
				// While an item is picked, the entry in list 10 is replaced by the freshly listed
				// item at the same slot index, so the pick follows the refreshed data.
				if (i == itensifyMSGItem.m_ItemIndex)
				{
					texiao = equipitem;
					GameMain.m_sGameMain.m_Me.m_ItemList[10][0] = equipitem;
				}
			}
			i++;
		}

		// Empties the slots left after the listed items.
		for (; i < m_iMaxequcount; i++)
		{
			EQUMessageList[i].clear();
		}
	}

	public void RefreshPetEQUList()
	{
        
		List<int> generallist = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;

		// Heads for generals start at 1, so head 2 reads arrange-list entry 1.
		int petid = generallist[m_iCurCharIndex - 1];

		Item texiao = null;
		if (GameMain.m_sGameMain.m_Me.m_ItemList[10].Count == 1)
		{
			texiao = GameMain.m_sGameMain.m_Me.m_ItemList[10][0] as Item;
		}

        tempequlist.Clear();
        tempequlist = new ArrayList();

        // A general's equipment comes from its own equip list and is not filtered out of the bag
        // as the main character's is.
        foreach (Item equipitem in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[petid].m_EquipList)
        {
            tempequlist.Add(equipitem);
        }
		int i = 0;
		foreach (Item equipitem in tempequlist)
		{

			EQUMessageList[i].Refresh(equipitem);

			if (texiao != null)
			{
				if (i == itensifyMSGItem.m_ItemIndex)
				{
					texiao = equipitem;
					GameMain.m_sGameMain.m_Me.m_ItemList[10][0] = equipitem;
				}
			}

			i++;
		}

		for (; i < m_iMaxequcount; i++)
		{
			EQUMessageList[i].clear();
		}
	}

	public void clear()
	{
		// Only the gem panel (menu 1) has state to clear here.
		if (currentIndex == 1)
		{
			baoshixiangqianBroad bsxqbd = intensifyMenuList[1].GetComponent("baoshixiangqianBroad") as baoshixiangqianBroad;
			bsxqbd.clear();
		}
	}

	public void changeToZero()
	{
		changeMenu(0);
	}

	public void changeToOne()
	{
		changeMenu(1);
	}

	void changeMenu(int i = 0)
	{

		currentIndex = i;
		// Activates only the chosen panel; the active checks skip recursive toggles on objects
		// that are already in the wanted state.
		for (int index = 0; index < intensifyMenuList.Length; ++index)
		{
			if (index == i)
			{
				if (!intensifyMenuList[index].active)
				{
					intensifyMenuList[index].SetActiveRecursively(true);
				}
			}
			else
			{
				if (intensifyMenuList[index].active)
				{
					intensifyMenuList[index].SetActiveRecursively(false);
				}
			}
		}

		// Switching menus drops the picked item; the tab sprites and the newly shown panel are
		// then refreshed.
		GameMain.m_sGameMain.m_Me.m_ItemList[10].Clear();
		setCruntSign(i);
		this.Refresh();
	}

	public void exit()
	{
		// Toggles visibility. Reopening resets to menu 0 and the main character and rebuilds the
		// heads, and closing clears the refresh flag.
		this.gameObject.SetActiveRecursively(!this.gameObject.active);
		if (this.gameObject.active)
		{
			changeMenu(0);
			SetCurChar(0);
			this.Refresh();
			RefreshCharList();
		}
		else
		{
			GameMain.m_sGameMain.m_Me.m_Data.m_bInensifyNeedRefresh = false;
		}
	}

	private void RefreshCharList()
	{
		List<int> generallist = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
		Dictionary<int, DataGeneral> currentHaveGenerals = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;

		//主角头像
		m_touxiang[0].atlas = MusterManager.Get().mbd.m_HeadImg.atlas;
		m_touxiang[0].spriteName = MusterManager.Get().mbd.m_HeadImg.spriteName;
		m_touxiang[0].transform.localScale = new Vector3(64f, 64f, 1f);

		if (generallist.Count > 0)
		{
			for (int i = 1; i < generallist.Count + 1; i++)
			{
				// A zero arrange-list entry is an empty position, so its head keeps its sprite and
				// has its collider disabled so it can't be picked.
				if (generallist[i - 1] != 0)
				{
					DataGeneral dg = currentHaveGenerals[generallist[i - 1]];
					int generalID = dg.m_iGeneralId;
					string headIcon = general_main.GetIniData(generalID.ToString(), "icon");
					m_touxiang[i].atlas = GameUI.Get().m_HeadsAtlas;
					m_touxiang[i].spriteName = headIcon;
					m_touxiang[i].collider.enabled = true;
				}
				else
				{
					m_touxiang[i].collider.enabled = false;
				}

				m_touxiang[i].transform.localScale = new Vector3(64f, 64f, 1f);
			}
		}
		else
		{
			// With no generals, heads 1 to 3 are made unclickable.
			for (int i = 1; i < 4; i++)
			{
				m_touxiang[i].collider.enabled = false;
			}
		}
	}

	/// <summary>
	/// 设置切换按钮状态,0左--1右
	/// </summary>
	/// <param name="i"></param>
	void setCruntSign(int i)
	{
		for (int j = 0; j < m_signList.Length; j++)
		{

			// Sprite names end in a one-character state suffix. The last character is stripped,
			// then 2 is appended for the selected tab and 1 for the others, so a name ending in 1
			// at j == i becomes the same stem plus 2.
			UIImageButton aa = m_signList[j].GetComponent("UIImageButton") as UIImageButton;
			string aastr = aa.normalSprite;
			aastr = aastr.Substring(0, aastr.Length - 1);

			if (j == i)
			{
				aa.target.spriteName = aastr + "2";
				aa.normalSprite = aastr + "2";
			}
			else
			{
				aa.target.spriteName = aastr + "1";
				aa.normalSprite = aastr + "1";
			}

			// Resizes the target to the new sprite's native size.
			aa.target.MakePixelPerfect();

		}
	}
	
	public void Refresh()
	{
		// Refreshes only the visible sub-panel; any other currentIndex value does nothing.
		if (currentIndex == 0)
		{
			IntensifyitemManager zhuangbeiqianghuabd = intensifyMenuList[0].GetComponent("IntensifyitemManager") as IntensifyitemManager;
			zhuangbeiqianghuabd.refresh();
		}
		else if (currentIndex == 1)
		{
			baoshixiangqianBroad baoshixiangqianbd = intensifyMenuList[1].GetComponent("baoshixiangqianBroad") as baoshixiangqianBroad;
			baoshixiangqianbd.Refresh();
		}
	}

	private void ChangeCurChar(GameObject go)
	{
		// Maps a clicked head object to its index; an object that is not in m_touxiang leaves the
		// selection unchanged.
		for (int i = 0; i < m_touxiang.Length; i++)
		{
			if (m_touxiang[i].gameObject == go)
			{
				SetCurChar(i);
				break;
			}
		}

	}

	private void SetCurChar(int index)
	{
		m_iCurCharIndex = index;
		SetCurSelectedObjHead(index);
        // The picked item belongs to the previous character, so it is dropped before the slots are
        // refilled.
        GameMain.m_sGameMain.m_Me.m_ItemList[10].Clear();
		// Index 0 lists the main character's bag equipment, and any other index lists that
		// general's equipment.
		if (index == 0)
		{
			this.Refresh();

			showFenYeYi();

		}
		else
		{
			this.Refresh();
			SendPetEQUMSG();
		}
	}

	private void SetCurSelectedObjHead(int index)
	{
		// Each head keeps its first child sprite as a selection overlay, which is created on first
		// use. The selected head shows headselect at 1.3 scale and depth 1, and every other head
		// hides its overlay by clearing the atlas.
		for (int i = 0; i < m_touxiang.Length; i++)
		{

			if (index == i)
			{
				if (m_touxiang[i].transform.GetChildCount() == 0)
				{
					UISprite Awidget = NGUITools.AddWidget<UISlicedSprite>(m_touxiang[i].gameObject);
					Awidget.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					Awidget.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
					Awidget.depth = 1;
					Awidget.atlas = m_defaultAtlas;
					Awidget.spriteName = "headselect";
				}
				else
				{
					UISprite Awidget = m_touxiang[i].transform.GetChild(0).GetComponent<UISprite>();

					Awidget.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					Awidget.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
					Awidget.depth = 1;
					Awidget.atlas = m_defaultAtlas;
					Awidget.spriteName = "headselect";

				}

				continue;
			}

			if (m_touxiang[i].transform.GetChildCount() == 0)
			{
				UISprite Awidget = NGUITools.AddWidget<UISprite>(m_touxiang[i].gameObject);
				Awidget.atlas = null;
				continue;
			}

			UISprite Bwidget = m_touxiang[i].transform.GetChild(0).GetComponent<UISprite>();
			Bwidget.atlas = null;
        
		}
	}
    private void SendPetEQUMSG()
    {
        //发送当前选定的宠物的消息
        //设置列表为 这些数据
        for (int i = 0; i < EQUMessageList.Length; i++)
        {
            // Every slot is cleared first, because RefreshPetEQUList only clears slots from the
            // item count up to m_iMaxequcount.
            EQUMessageList[i].clear();
        }
        RefreshPetEQUList();
    }
}
