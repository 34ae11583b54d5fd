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
	}
}
