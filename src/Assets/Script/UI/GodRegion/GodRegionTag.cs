/*
 * A click passes this tab's m_Tag to GodRegionManager.ProEvent.
 */
using UnityEngine;

// 仙域界面左侧的一个页签
public class GodRegionTag : MonoBehaviour
{
	public EMGODREGIONTAG m_Tag;
	public UISprite m_sprGray;
	public UILabel m_lblOpen;

	void OnClick()
	{
		GodRegionManager.Get().ProEvent(m_Tag);
	}
}
