using UnityEngine;

// The buy box of the Tiangong shop: what is bought, how many and what it costs.
public class SkyBuyNotice : MonoBehaviour
{
	public UILabel m_itemNameLabel;
	public UILabel m_costNameLabel;
	public UILabel m_noticeLabel;
	public UILabel m_buyNumLabel;
	public UILabel m_costNumLabel;
}
