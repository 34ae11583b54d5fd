using UnityEngine;

// A button message that carries a number: the board sets iPara on each list row (a server id, a rank index ...)
// and the target's method gets that number instead of the button.
public class UIMyButtonMessage : UIButtonMessage
{
	public int iPara;

	void OnHover(bool isOver)
	{
		if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)))
		{
			Send();
		}
	}

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
		{
			Send();
		}
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		if (target == null)
		{
			target = gameObject;
		}
		if (includeChildren)
		{
			target.BroadcastMessage(functionName, iPara, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			target.SendMessage(functionName, iPara, SendMessageOptions.DontRequireReceiver);
		}
	}
}
