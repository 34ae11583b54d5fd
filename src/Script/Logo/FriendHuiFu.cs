using UnityEngine;

// The quick-reply panel of the friend board.
public class FriendHuiFu : MonoBehaviour
{
	public UILabel m_Label;

	// isClear also empties what the panel showed, as when the board closes everything.
	public void ShowHuiFuPlane(bool isShow, bool isClear)
	{
		gameObject.SetActiveRecursively(isShow);
		if (isClear)
		{
			m_Label.text = string.Empty;
		}
	}
}
