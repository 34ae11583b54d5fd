/*
 * Plays a five-frame Boom sprite animation at 8 fps from the shared atlas, then destroys its
 * GameObject after m_playTimesMax passes. Each time the last frame appears, Update counts a pass
 * and rewinds to Boom1. With m_playTimesMax 1, the object is destroyed as soon as Boom5 first
 * shows.
 */
using UnityEngine;

public class baozhaAnimation : MonoBehaviour
{
	public int m_playTimesMax = 1;

	public UISprite m_sprite;

	public UISpriteAnimation m_animation;

	public int m_spriteNum;

	public string m_endName;

	public int m_PlayTimesCur;

	private void Start()
	{
		m_animation = base.gameObject.AddComponent<UISpriteAnimation>();
		m_sprite = base.gameObject.GetComponent<UISprite>();
		m_sprite.atlas = GameUI.Get().m_PubTuPoAtlas;
		m_animation.namePrefix = "Boom";
		m_sprite.spriteName = "Boom1";
		m_spriteNum = 5;
		m_endName = m_animation.namePrefix + m_spriteNum;
		m_PlayTimesCur = m_playTimesMax;
		m_animation.framesPerSecond = 8;
	}

	private void Update()
	{
		if (m_sprite.spriteName == m_endName)
		{
			m_sprite.spriteName = m_animation.namePrefix + "1";
			m_PlayTimesCur--;
		}
		// A limit of zero or less destroys the object on the first Update.
		if (m_PlayTimesCur <= 0)
		{
			Release();
		}
	}

	public void Release()
	{
		Object.Destroy(base.gameObject);
	}
}
