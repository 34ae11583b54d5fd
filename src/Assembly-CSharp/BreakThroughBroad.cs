using System;
using UnityEngine;

// The breakthrough (破神) board of the partner board: the breakthrough points of the chosen partner (or the hero)
// toward the next level, with the points of the souls fed so far (BreakThroughData).
public class BreakThroughBroad : MonoBehaviour
{
	public UISlider m_BTPointSlider;
	public UILabel m_lblLevel;
	public UILabel m_lblPoint;
	public GameObject m_goUp;
	public GameObject m_goEffect;
	public GameObject m_goCross;

	// Registered at once: BreakThroughManager uses the board right after asking EUI for it.
	void Awake()
	{
		BreakThroughManager.Get().m_btBroad = this;
		GameUI.Get().m_GameList.Add(BreakThroughManager.Get());
	}

	// The bundle comes a frame after BreakThroughManager asked for it: show it now, as the other boards do.
	void Start()
	{
		BreakThroughManager.Get().Show(true);
	}

	public void SetValue()
	{
		m_goEffect.SetActiveRecursively(false);
		m_goCross.SetActiveRecursively(false);
		SetLevelLabel();
		SetSliderValue();
	}

	public void SetLevelLabel()
	{
		m_lblLevel.text = BreakThroughManager.Get().m_btData.curDestBTLv.ToString();
	}

	public void SetSliderValue()
	{
		BreakThroughData data = BreakThroughManager.Get().m_btData;
		int point = data.curDestBTPoint + data.tempBreakThroughPoint;
		int need = NeedPoint(data);
		m_lblPoint.text = point + "/" + need;
		m_BTPointSlider.sliderValue = need > 0 ? Mathf.Min(1f, (float)point / need) : 1f;
		m_goUp.SetActiveRecursively(m_BTPointSlider.sliderValue == 1f);
	}

	public void SetUpNotVisible()
	{
		m_goUp.SetActiveRecursively(false);
	}

	// A soul fed: the effect flashes for a moment.
	public void ClickEffect()
	{
		m_goEffect.SetActiveRecursively(true);
		CancelInvoke("HideEffect");
		Invoke("HideEffect", 0.5f);
	}

	void HideEffect()
	{
		m_goEffect.SetActiveRecursively(false);
	}

	// The breakthrough succeeded (RecvNM_SPC_BREAKTHROUGHRES): its animation plays for a moment.
	public void PlayCrossAnimation()
	{
		m_goCross.SetActiveRecursively(true);
		CancelInvoke("HideCross");
		Invoke("HideCross", 1f);
	}

	void HideCross()
	{
		m_goCross.SetActiveRecursively(false);
	}

	// The points the next level needs, as BreakThroughManager.SendSaveBreakThrough reads them.
	int NeedPoint(BreakThroughData data)
	{
		string field = data.curDestPinJie != 0 ? "partner" + data.curDestPinJie : "hero";
		int level = Mathf.Min(data.curDestBTLv + 1, data.limitLv);
		return Convert.ToInt32(TableManager.Get().GetTableFrom("general_potential").GetIniData(level.ToString(), field));
	}
}
