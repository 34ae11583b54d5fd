/*
 * At Awake, finds the nearest DragWindow on this object or an ancestor; dragwin stays null if none
 * exists. On_DragWin marks that window clicked, so the next DragWinManager.Tick restacks it last.
 */
using UnityEngine;

public class DragWinProc : MonoBehaviour
{
	private Transform tf;

	private DragWindow dragwin;

	private void Awake()
	{
		tf = base.transform;
		while (tf.GetComponent<DragWindow>() == null)
		{
			if (tf.parent != null)
			{
				tf = tf.parent;
				continue;
			}
			break;
		}
		dragwin = tf.GetComponent<DragWindow>();
	}

	private void On_DragWin()
	{
		if (dragwin != null)
		{
			dragwin.m_IsClicked = true;
		}
	}
}
