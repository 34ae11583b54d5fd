using UnityEngine;

// "You are challenged" box of the challenge board: who challenges, and the answer (SendAcceptChallengeMsg 923: 0
// accept, 1 refuse; SendRejectTodayChallengeMsg 926: refuse this player's challenges for today).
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
		ChallengeSingleManager.Get().m_Board.ShowPart(gameObject, isShow);
	}

	// The box's buttons (UIButtonMessage on the prefab).
	void Accept()
	{
		Answer(0);
	}

	void Refuse()
	{
		Answer(1);
	}

	void RefuseToday()
	{
		SendRejectTodayChallengeMsg msg = new SendRejectTodayChallengeMsg();
		msg.m_Guid = m_Guid;
		msg.Send();
		gameObject.SetActiveRecursively(false);
	}

	void Answer(byte type)
	{
		SendAcceptChallengeMsg msg = new SendAcceptChallengeMsg();
		msg.m_type = type;
		msg.m_Guid = m_Guid;
		msg.Send();
		gameObject.SetActiveRecursively(false);
	}
}
