using UnityEngine;

// The arena page of the activity hub: a challenge to all comers (918), and the way to the offline arena.
public class ChallengeBoard : MonoBehaviour
{
	void Start()
	{
		ChallengeManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(ChallengeManager.Get());
		// A page of the hub as its others are: the hub hides it when another tab opens.
		GodRegionManager.Get().SetParent(transform, Vector3.zero, ChallengeManager.Get());
		// The arena step of the newcomer guide (NewComerGuideBroad.LoadJingJi) points at this board.
		NewComerGuideManager.Get().m_Dic[29].Add(3, gameObject);
		ChallengeManager.Get().Show(ChallengeManager.Get().m_isOpen);
	}

	// Each time the board opens it comes back to the middle of the screen.
	public void Reset()
	{
		transform.localPosition = Vector3.zero;
	}

	// The page's buttons (UIButtonMessage on the prefab).
	void ChallengeAll()
	{
		ChallengeServer();
	}

	void OpenAthletics()
	{
		MainButton.ButPaiHangBang();
	}

	public static void ApplyChallenge(byte type, long guid, string name)
	{
		SendApplyChallengeMsg msg = new SendApplyChallengeMsg();
		msg.type = type;
		msg.m_guid = guid;
		msg.m_Name = name;
		msg.Send();
	}

	// The server-wide challenge item: a challenge to no one in particular, the server picks the opponent.
	public static void ChallengeServer()
	{
		ApplyChallenge(0, 0, string.Empty);
	}
}
