using UnityEngine;

// The chat line of the chat board: Return or the send button (which sends OnSubmit here) hands the line to the chat.
public class UIMyInput : UIInput
{
	void OnSubmit()
	{
		ChatManager.Get().Submit(text);
	}

	// Phones keep the on-screen keyboard's own copy of the text; here the input's text is the only one.
	public void SetKeyboardText(string str)
	{
		text = str;
	}
}
