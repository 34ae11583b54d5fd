using UnityEngine;

// The directed-challenge panel of the challenge board (opened by the directed-challenge item): the name of the player
// to challenge (SendApplyChallengeMsg 918 of type 1, as the other player's detail board sends).
public class TZDingXiang : MonoBehaviour
{
	public UIInput m_NameInput;

	public void Show(bool isShow)
	{
		ChallengeSingleManager.Get().m_Board.ShowPart(gameObject, isShow);
	}

	// The panel's buttons (UIButtonMessage on the prefab).
	void Send()
	{
		ChallengeBoard.ApplyChallenge(1, 0, m_NameInput.text);
		Show(false);
	}

	void Close()
	{
		Show(false);
	}
}
