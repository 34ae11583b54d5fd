using UnityEngine;

// The line of the private chat window: Return or the window's send button sends it to the friend being chatted with.
public class UIChatWindowInput : UIInput
{
	public bool isselected = false;

	void OnSubmit()
	{
		FriendBtnSendChat();
	}

	public void FriendBtnSendChat()
	{
		FriendManager.Get().frdBroad.SendChatMsg();
	}
}
