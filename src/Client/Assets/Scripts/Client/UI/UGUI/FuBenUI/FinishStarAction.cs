/*
 * Plays the result stars one at a time, using the shared static index to pick the star whose
 * m_Index matches. A star with the "xingxing" sprite jumps to five times its 67x62 size and
 * shrinks back over m_StarAniDuringTime, then hands over to the next index. When index reaches 4
 * minus m_ZhongHeChengJi, RewardManager.m_FinishStarAni is set, which FinishLabelAction waits for.
 */
using UnityEngine;

public class FinishStarAction : MonoBehaviour
{
	#region 函数
	public int m_Index = 0;
	private UnityEngine.Vector3 scale;
	private UnityEngine.Vector3 m_MaxScale;
	private UnityEngine.Vector3 m_StartScale;
	public float m_StarAniDuringTime =0.2f;
	private int m_SpriteW = 67;//图片原始大小
	private int m_SpriteH = 62;//图片原始大小
	private bool changeScale;
	private bool isChangedScale;//该图片是否缩小过；
	public static int index;
	
	void Awake ()
	{
		m_StartScale = new Vector3(m_SpriteW, m_SpriteH, 1);
		m_MaxScale = new Vector3(m_SpriteW*5, m_SpriteH*5, 1);
		
		
	}
	
	void Update ()
	{
		if (m_Index == index &&  !isChangedScale)
		{
			if (changeScale)
			{
				// The shrink rate is (335 - 67) / 0.2 = 1340 per second on x, so the default
				// animation lasts about 0.2 s before snapping to the start scale.
				scale -= (m_MaxScale - m_StartScale) * Time.deltaTime / m_StarAniDuringTime;
				if (scale.x <= m_SpriteW)
				{
					scale = m_StartScale;
					changeScale = false;
					isChangedScale = true;
					index++;
					if(index == (4 - RewardManager.Get().m_ZhongHeChengJi))
					{
					    RewardManager.Get().m_FinishStarAni = true;
					}
				}
				this.gameObject.transform.localScale = scale;
			}
			else
			{
				if (this.gameObject.GetComponent<UISprite>().spriteName.Equals("xingxing"))
				{
					changeScale = true;
					scale = m_MaxScale;
					this.gameObject.transform.localScale = scale;
				}
				else
				{
					// A star with any other sprite never starts shrinking, so it does not advance
					// index.
					changeScale = false;	
				}
			}
		}
	}
	
	void OnEnable ()
	{
		// Zero scale keeps the star invisible until its turn comes.
		scale = Vector3.zero;
		changeScale = false;
		isChangedScale = false;
		this.gameObject.transform.localScale = scale;
	}
	#endregion
}
