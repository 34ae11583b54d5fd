using UnityEngine;

// The result box of a challenge (RecvChallengeOverMsg): the result code and the money won; its button closes it.
public class TZOver : MonoBehaviour
{
	public UILabel m_ResultLabel;
	public UILabel m_MoneyLabel;

	public void Show(bool isShow, int type, int money)
	{
		m_ResultLabel.text = type.ToString();
		m_MoneyLabel.text = money.ToString();
		ChallengeSingleManager.Get().m_Board.ShowPart(gameObject, isShow);
	}

	// The box's button (UIButtonMessage on the prefab).
	void Close()
	{
		gameObject.SetActiveRecursively(false);
	}
}
