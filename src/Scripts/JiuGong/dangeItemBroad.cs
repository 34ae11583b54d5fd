using UnityEngine;

// One row of the pill list of the furnace board: the pill's name beside its icon (itemBroad).
public class dangeItemBroad : MonoBehaviour
{
	public BagItemBroad itemBroad;
	public UILabel m_NameLabel;
	[System.NonSerialized]
	public Item m_Item;

	public void Refresh(Item item)
	{
		m_Item = item;
		m_NameLabel.text = item.attribute_normal.name;
	}

	public void clear()
	{
		m_Item = null;
		m_NameLabel.text = string.Empty;
		itemBroad.m_iListIndex = -1;
		itemBroad.clear();
	}
}
