using UnityEngine;

// A countdown of cdTime seconds shown on label; at zero it sends funname to cdupReciver. It runs once start is set.
public class stopwatch : MonoBehaviour
{
	public GameObject cdupReciver;
	public int cdTime;
	public string funname = string.Empty;
	public UILabel label;
	public bool start = false;

	private float m_Remain = -1f;

	void Update()
	{
		if (!start)
		{
			return;
		}
		if (m_Remain < 0f)
		{
			m_Remain = cdTime;
		}
		m_Remain -= Time.deltaTime;
		if (m_Remain > 0f)
		{
			label.text = Mathf.CeilToInt(m_Remain).ToString();
			return;
		}
		start = false;
		m_Remain = -1f;
		label.text = string.Empty;
		cdupReciver.SendMessage(funname, SendMessageOptions.DontRequireReceiver);
	}
}
