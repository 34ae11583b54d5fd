using UnityEngine;

// One goods cell of the Tiangong shop (SkyShopBoard): the goods of shop row m_shopIndex, what it costs; a click shows
// its tooltip with the buy button.
public class SkyActivityShopItem : MonoBehaviour
{
	public UISprite m_itemSprite;
	public UILabel m_nameLabel;
	public UILabel m_descLabel;
	public UILabel m_costLabel;
	public int m_shopIndex;
	[System.NonSerialized]
	public Item m_buyItem;
	[System.NonSerialized]
	public Item m_costItem;
	public int m_costNum;

	void OnClick()
	{
		NGUITools.FindInParents<SkyShopBoard>(gameObject).ShowItemToopTip(m_shopIndex);
	}
}
