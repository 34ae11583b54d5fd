using UnityEngine;

// One "fighting power up" notice copied from the board's template: the number and the picture of what went up.
// It goes away after a moment.
public class AttackPowerChangeSingle : MonoBehaviour
{
	public UILabel m_attackUpLabel;
	public UISprite m_attrSprite;

	private const float m_LifeTime = 2f;

	void Start()
	{
		Destroy(gameObject, m_LifeTime);
	}
}
