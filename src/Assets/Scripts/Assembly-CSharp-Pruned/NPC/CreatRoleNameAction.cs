/*
 * Animates a row of sprites one at a time, using the shared static index to decide whose turn it
 * is. The item whose m_Index matches shows its sprite at m_MaxScale with alpha lowered, then
 * shrinks linearly to m_StartW by m_StartH. It then sets alpha to 1 and increments index, which
 * starts the next item. Items not yet reached stay hidden, and finished items stay shown.
 */
using UnityEngine;

public class CreatRoleNameAction : MonoBehaviour
{
	private Vector3 scale;

	private bool changeScale;

	private bool isChangedScale;

	public int m_Index;

	public static int index;

	public UISprite m_Sprite;

	public int m_StartW;

	public int m_StartH;

	public float m_ProfAniDuringTime = 0.2f;

	private Vector3 m_MaxScale;

	private Vector3 m_StartScale;

	private void Awake()
	{
		m_MaxScale = new Vector3(225f, 248f, 1f);
		m_StartScale = new Vector3(m_StartW, m_StartH, 1f);
	}

	private void Update()
	{
		if (m_Index == index)
		{
			m_Sprite.enabled = true;
			if (isChangedScale)
			{
				return;
			}
			if (changeScale)
			{
				// The shrink takes m_ProfAniDuringTime seconds. For example, with m_StartW 125 and
				// 0.2 s, x drops by 500 units per second, from 225 down to 125.
				scale -= (m_MaxScale - m_StartScale) * Time.deltaTime / m_ProfAniDuringTime;
				if (scale.x <= m_StartW)
				{
					m_Sprite.alpha = 1f;
					scale = m_StartScale;
					changeScale = false;
					isChangedScale = true;
					index++;
				}
				base.gameObject.transform.localScale = scale;
				return;
			}
			changeScale = true;
			scale = m_MaxScale;
			m_Sprite.alpha = 0.290196061f;
			base.gameObject.transform.localScale = scale;
		}
		else if (!isChangedScale)
		{
			m_Sprite.enabled = false;
		}
	}

	private void OnEnable()
	{
		m_Sprite.enabled = false;
		scale = Vector3.zero;
		changeScale = false;
		isChangedScale = false;
	}
}
