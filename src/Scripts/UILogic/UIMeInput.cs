using UnityEngine;

// An input whose text the board also sets directly (the add-friend name, the shop's buy count) and then redraws.
public class UIMeInput : UIInput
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
