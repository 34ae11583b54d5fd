using UnityEngine;

// The chat bubble shown while friends' messages wait unread (FriendData.MinBubbleChatList); a click opens the chat
// with the first of them.
public class MinBubbleButton : MonoBehaviour
{
	public UILabel m_CountLabel;

	public void ShowMsg()
	{
		int count = FriendManager.Get().frdData.MinBubbleChatList.Count;
		gameObject.SetActiveRecursively(count > 0);
		m_CountLabel.text = count.ToString();
	}

	public void RemoveMsg(string objname)
	{
		FriendData frdData = FriendManager.Get().frdData;
		for (int i = 0; i < frdData.MinBubbleChatList.Count; i++)
		{
			if (frdData.MinBubbleChatList[i].objname == objname)
			{
				frdData.MinBubbleChatList.RemoveAt(i);
				break;
			}
		}
		ShowMsg();
	}

	void OnClick()
	{
		FriendData frdData = FriendManager.Get().frdData;
		if (frdData.MinBubbleChatList.Count > 0)
		{
			FriendManager.Get().frdBroad.OpenChatWindow(frdData.MinBubbleChatList[0]);
			FriendManager.Get().PrioritySet(true);
		}
	}
}
