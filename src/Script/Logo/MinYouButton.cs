using UnityEngine;

// The small "friend request" button: shown while requests wait; a click lists them in the request panel.
public class MinYouButton : MonoBehaviour
{
	public void ShowYouBut(bool isShow)
	{
		gameObject.SetActiveRecursively(isShow && FriendManager.Get().frdData.requestList.Count > 0);
	}

	void OnClick()
	{
		FriendManager.Get().frdBroad.OpenRequestUI();
		gameObject.SetActiveRecursively(false);
	}
}
