using UnityEngine;

// The account and password inputs of the login board, whose text the board also fills from the saved login.
public class UILoginInput : UIInput
{
	public string mText
	{
		get { return text; }
		set { text = value; }
	}

	public void UpdateLabel()
	{
		text = text;
	}
}
