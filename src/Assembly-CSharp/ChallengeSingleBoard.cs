using UnityEngine;

// The one-to-one challenge (挑战) board: its parts are the directed-challenge panel, the "you are challenged" box,
// the result box and the in-fight score with its countdown. ChallengeSingleManager drives the parts.
public class ChallengeSingleBoard : MonoBehaviour
{
	public TZZhaoHuan m_TZZhaoHuan;
	public TZDingXiang m_TZDingXiang;
	public TZTishi m_TZTishi;
	public TZOver m_TZOver;

	void Awake()
	{
		ChallengeSingleManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(ChallengeSingleManager.Get());
		// Each part shows when the manager asks for it (the load's callback asks for the first).
		m_TZZhaoHuan.gameObject.SetActiveRecursively(false);
		m_TZDingXiang.gameObject.SetActiveRecursively(false);
		m_TZTishi.gameObject.SetActiveRecursively(false);
		m_TZOver.gameObject.SetActiveRecursively(false);
	}

	// A part that shows brings the board up with it, but not the other parts.
	public void ShowPart(GameObject part, bool isShow)
	{
		if (isShow)
		{
			gameObject.active = true;
		}
		part.SetActiveRecursively(isShow);
	}
}
