using UnityEngine;

public partial class MainBroad
{
	// The tip box of the HUD (m_goTips): shows TipsContent, or hides when isShow is false.
	static public void SetTipsByContent(string TipsContent, bool isShow)
	{
		m_lblTips.text = TipsContent;
		m_goTips.SetActiveRecursively(isShow);
	}
}
