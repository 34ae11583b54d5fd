using UnityEngine;

// An input of the register board: when the player leaves it, the board checks what was typed (ZhuceBroad.OnFinishInput).
public class UILPFInput : UIInput
{
	void OnSelect(bool isSelected)
	{
		// UIInput shows its hint again on leaving; setting the text redraws the label the same way.
		text = text;
		if (!isSelected)
		{
			gameObject.SendMessageUpwards("OnFinishInput", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
