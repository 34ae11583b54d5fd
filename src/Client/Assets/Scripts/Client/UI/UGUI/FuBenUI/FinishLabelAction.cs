/*
 * Counts the label up from 0 to m_Num over m_LabelAniTime seconds once RewardManager reports the
 * star animation finished. The first label to reach its target sets m_FinishLabelAni and starts
 * the manager's timer. OnEnable hides and zeroes the label, and a label with empty text is
 * skipped.
 */
using UnityEngine;

public class FinishLabelAction : MonoBehaviour
{
	#region 成员变量
	private UILabel m_ActionLabel;
	private RewardManager m_RewardManager;
	public int m_Num = 0;
	private float m_NumTemp = 0;
	public float m_LabelAniTime = 1.5f;
	private int m_AddNum = 0;
	#endregion
	
	#region 函数
	void Awake ()
	{
		m_ActionLabel = this.transform.GetComponent<UILabel>();
		m_RewardManager = RewardManager.Get();
	}
	
	void OnEnable ()
	{
		if (string.IsNullOrEmpty(m_ActionLabel.text))
		{
			return;	
		}
		
		m_ActionLabel.alpha = 0;
		m_NumTemp = 0;
		m_ActionLabel.text = ((int)m_NumTemp).ToString();
		m_AddNum = 0;

	}
	
	void Update ()
	{
		if (m_RewardManager.m_FinishStarAni && m_Num != 0)
		{
			if (string.IsNullOrEmpty(m_ActionLabel.text))
			{
				return;	
			}
			m_ActionLabel.alpha = 1;
			// For example, m_Num 300 over 1.5 s adds 200 per second, about 3.3 per frame at 60
			// fps. The step that would pass 300 shows 300 instead, and zeroing m_Num stops further
			// updates.
			if (((float)m_NumTemp + (float)m_Num * Time.deltaTime / (float)m_LabelAniTime) <= m_Num)
			{
				m_NumTemp += (float)m_Num * Time.deltaTime / (float)m_LabelAniTime;
				
				m_ActionLabel.text = ((int)m_NumTemp).ToString();
			}
			else
			{
				m_ActionLabel.text = m_Num.ToString();
				if (!m_RewardManager.m_FinishLabelAni)
				{
					m_RewardManager.m_FinishLabelAni = true;
					m_RewardManager.m_ETimer.Start ();
				}
				m_Num = 0;
			}
		}
	}
	#endregion
}
