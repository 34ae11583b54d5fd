using UnityEngine;

// The in-fight part of the challenge board: the count of fighters left on each side, the countdown before the
// fight starts (RecvChallengeEnterCDMsg) and the button that leaves the fight (SendChallengeExitMsg 925).
public class TZZhaoHuan : MonoBehaviour
{
	public UILabel m_ScoreLabel;
	public UILabel m_CDLabel;

	private float m_CD;

	public void Show(bool isShow)
	{
		ChallengeSingleManager.Get().m_Board.ShowPart(gameObject, isShow);
		if (isShow)
		{
			Score(ChallengeSingleManager.Get().m_iCurMeCnt, ChallengeSingleManager.Get().m_iCurEnemyCnt);
		}
	}

	public void Score(int meCnt, int enemyCnt)
	{
		m_ScoreLabel.text = meCnt + ":" + enemyCnt;
	}

	public void CDBegin(int cd)
	{
		m_CD = cd;
		m_CDLabel.text = cd.ToString();
	}

	void Update()
	{
		if (m_CD > 0f)
		{
			m_CD -= Time.deltaTime;
			m_CDLabel.text = m_CD > 0f ? Mathf.CeilToInt(m_CD).ToString() : string.Empty;
		}
	}

	// The exit button (UIButtonMessage on the prefab).
	void Exit()
	{
		SendChallengeExitMsg msg = new SendChallengeExitMsg();
		msg.Send();
	}
}
