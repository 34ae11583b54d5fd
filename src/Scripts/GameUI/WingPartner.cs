using UnityEngine;

// One of the four partner slots of the wing board (羽化): the head of the partner in slot m_iIndex, none for 0.
public class WingPartner : MonoBehaviour
{
	public int m_iIndex;
	public UISprite m_sprHead;

	public void SetData(int generalId)
	{
		if (generalId == 0)
		{
			m_sprHead.alpha = 0f;
			return;
		}
		m_sprHead.atlas = GameUI.Get().m_HeadsAtlas;
		m_sprHead.spriteName = TableManager.Get().GetTableFrom("general_main").GetIniData(generalId.ToString(), "icon");
		m_sprHead.alpha = 1f;
	}
}
