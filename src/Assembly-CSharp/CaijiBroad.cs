using UnityEngine;

// The gathering bar: CaijiManager fills m_slider while the player gathers.
public class CaijiBroad : MonoBehaviour
{
	public UISlider m_slider;

	void Start()
	{
		CaijiManager.Get().cjBroad = this;
		GameUI.Get().m_GameList.Add(CaijiManager.Get());
		// Loaded by BeginCaiji: gathering is under way.
		CaijiManager.Get().Show(CaijiManager.Get().ftime != 0f);
	}

	public void InitClose()
	{
		m_slider.sliderValue = 0f;
	}
}
