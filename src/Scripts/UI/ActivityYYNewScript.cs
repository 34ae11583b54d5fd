using UnityEngine;

// One title tab at the top of the activity board: the activity it stands for (none leaves it blank); checking it
// shows that activity.
public class ActivityYYNewScript : MonoBehaviour
{
	public UICheckbox m_checkbox;
	public UILabel m_titleLabel;
	[System.NonSerialized]
	public ActivityYYNew m_data;

	void Awake()
	{
		m_checkbox.eventReceiver = gameObject;
	}

	public void NewData()
	{
		m_titleLabel.text = m_data != null ? m_data.m_strTitle : string.Empty;
		m_checkbox.collider.enabled = m_data != null;
	}

	void OnActivate(bool isChecked)
	{
		ActivityYYNewBoard board = ActivityYYNewManager.Get().m_yynewBoard;
		if (isChecked && m_data != null && board != null)
		{
			board.m_curActivityYY = m_data;
			board.ShowDetail(m_data);
		}
	}
}
