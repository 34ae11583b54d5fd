/*
 * Shows one item row in the intensify window; a click makes that item the only entry of the
 * player's item list 10 and refreshes m_iib. The item comes from bag list 0 when the board's list
 * index is set, otherwise from m_iib.tempequlist.
 */
using UnityEngine;
using System.Collections;

public class itensifyMSGItem : MonoBehaviour {
	public UILabel m_nameLabel;
	public UILabel m_lvlLabel;
	public BagItemBroad m_MSGBroad;
	public ItemIntensifyBroad m_iib;
	/// <summary>
	/// Static, so every row shares it and it keeps the last clicked index.
	/// </summary>
	public static byte m_ItemIndex =0;
	public void Refresh (Item item)
	{
		m_nameLabel.font = GameUI.Get().m_MyFont;
		m_lvlLabel.font = GameUI.Get().m_MyFont;
		m_nameLabel.text = Item.GetQualityColor(item.attribute_normal.itemQuality)+item.attribute_normal.name+"[-]";
		m_lvlLabel.text = item.attribute_equ.intensifyLevel.ToString();
		m_MSGBroad.Refresh (item);
	}
	public void clear()
	{
		m_nameLabel.text = string.Empty;
		m_lvlLabel.text = string.Empty;
		m_MSGBroad.clear();
	}
	void OnClick(){

		// A row whose icon has no atlas has nothing to select.
		if(m_MSGBroad.m_iconSprite.atlas == null)
			return;
		if (m_MSGBroad.m_iListIndex != -1)
		{
			m_ItemIndex = (byte)m_MSGBroad.m_iListIndex;
			Item item = (GameMain.m_sGameMain.m_Me.m_ItemList[0])[m_MSGBroad.m_iListIndex] as Item;
			ArrayList itemlist = GameMain.m_sGameMain.m_Me.m_ItemList[10];
			itemlist.Clear();
			itemlist.Add(item);
			m_iib.Refresh();
		}
		else
		{
			for(int j =0;j < m_iib.messageList.Length;j ++)
			{
				if(gameObject == m_iib.messageList[j])
				{
					// The row's object name must parse as a number from 0 to 255, or byte.Parse
					// throws.
					m_ItemIndex = byte.Parse(gameObject.name);
					if (j < m_iib.tempequlist.Count)
					{
						ArrayList itemlist = GameMain.m_sGameMain.m_Me.m_ItemList[10];
						itemlist.Clear();
						itemlist.Add(m_iib.tempequlist[j] as Item);
						m_iib.Refresh();
						return;
					}
				}
			}
		}
	}

}
