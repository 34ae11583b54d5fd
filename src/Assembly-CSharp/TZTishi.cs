using UnityEngine;

// "You are challenged" box of the challenge board: who challenges.
public class TZTishi : MonoBehaviour
{
	public UILabel m_NameLabel;
	public long m_Guid;
	public string m_Name = string.Empty;

	public void Show(bool isShow, long guid, string tzName)
	{
		m_Guid = guid;
		m_Name = tzName;
		m_NameLabel.text = tzName;
		gameObject.SetActiveRecursively(isShow);
	}
}
