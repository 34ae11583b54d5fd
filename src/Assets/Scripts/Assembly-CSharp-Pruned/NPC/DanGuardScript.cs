/*
 * Holds the UI references of one supply entry. A click opens the effect intro for its
 * m_supplyindex, unless spritetype is SPRITETYPE_MONSTER.
 */
using UnityEngine;

public class DanGuardScript : MonoBehaviour
{
	public SpriteType spritetype;

	public enumSupplyIndex m_supplyindex;

	public UISprite m_headSprite;

	public UISprite m_duigouSprite;

	public UILabel m_countLabel;

	public UILabel m_nameLabel;

	public GameObject m_bossObj;

	private void OnClick()
	{
		if (spritetype != SpriteType.SPRITETYPE_MONSTER)
		{
			DanGuardPrepareManager.Get().m_prepareBoard.OpenEffectIntroUI((byte)m_supplyindex);
		}
	}
}
