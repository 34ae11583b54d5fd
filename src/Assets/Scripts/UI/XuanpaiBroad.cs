using UnityEngine;

// One card of the reward draw on RewardBroad: face down while the cards are shuffled (state 1), face up with its
// reward once drawn (state 2).
public class XuanpaiBroad : MonoBehaviour
{
	public GameObject m_Back;
	public UISprite m_IconSprite;
	public UILabel m_NameLabel;
	public UILabel m_CountLabel;

	public void setstata1()
	{
		m_Back.SetActiveRecursively(true);
		m_IconSprite.enabled = false;
		m_NameLabel.text = string.Empty;
		m_CountLabel.text = string.Empty;
	}

	public void setstata2(Item item)
	{
		m_Back.SetActiveRecursively(false);
		m_IconSprite.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
		m_IconSprite.spriteName = item.attribute_normal.spriteName;
		m_IconSprite.enabled = true;
		m_NameLabel.text = Item.GetQualityColor(item.attribute_normal.itemQuality) + item.attribute_normal.name;
		m_CountLabel.text = item.attribute_normal.count.ToString();
	}
}
