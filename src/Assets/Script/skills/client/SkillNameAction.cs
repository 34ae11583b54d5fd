using UnityEngine;

// One character of a skill name shown over a monster (SkillNameActionPanel): when the panel's turn comes to this
// character it drops from twice its size to its own, then hands the turn to the next character.
public class SkillNameAction : MonoBehaviour
{
	public UILabel m_Label;
	public int m_StartH;
	public int m_StartW;
	public int m_Index;
	[System.NonSerialized]
	public SkillNameActionPanel m_ParentPanel;

	private const float m_BigScale = 2f;
	private const float m_ShrinkSpeed = 5f;
	private float m_Scale;

	public void InitData()
	{
		m_Scale = m_BigScale;
		transform.localScale = Vector3.zero;
	}

	void Update()
	{
		if (m_ParentPanel == null || !m_ParentPanel.m_IsUsing || m_ParentPanel.m_LabelIndex != m_Index)
		{
			return;
		}
		m_Scale = Mathf.Max(1f, m_Scale - m_ShrinkSpeed * Time.deltaTime);
		transform.localScale = new Vector3(m_StartW * m_Scale, m_StartH * m_Scale, 1f);
		if (m_Scale == 1f)
		{
			m_ParentPanel.m_LabelIndex++;
		}
	}
}
