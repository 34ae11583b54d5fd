/*
 * Loading progress panel: on each frame the file slider shows GameMain's load percent, and the
 * total slider shows totaldata divided by totalDataCount from the init data fetched in Start.
 */
using UnityEngine;

public class JindutiaoBroad : MonoBehaviour
{
	public UISlicedSprite m_background;
	public UISlicedSprite m_logo;
	public UILabel m_tishi;
	public UISlider m_zongslider;
	public UISlider m_wenjianslider;
	public GameInitData gameInitData;

	// Use this for initialization
	void Start()
	{
		gameInitData = GameInitManager.Get().gameInitData;
	}

	// Update is called once per frame
	void Update()
	{
		m_wenjianslider.sliderValue = GameMain.m_sGameMain.LoadPercent();
		m_zongslider.sliderValue = gameInitData.totaldata / gameInitData.totalDataCount;
	}

	private void ReadTipsFile()
	{

	}
}
