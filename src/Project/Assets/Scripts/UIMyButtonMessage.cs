using UnityEngine;

// A button message that carries a number: the board sets iPara on each list row (a server id, a rank index ...)
// and the target's method gets that number instead of the button.
public class UIMyButtonMessage : UIButtonMessage
{
	public int iPara;

	protected override object Parameter()
	{
		return iPara;
	}
}
