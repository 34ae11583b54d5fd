/*
 * Registers with DragWinManager on Start and marks itself clicked on click or drag. After the
 * manager drops it for being inactive, flag makes Update register it again.
 */
using UnityEngine;

public class DragWindow : MonoBehaviour
{
	public bool m_IsClicked;

	public bool flag;

	private void Start()
	{
		DragWinManager.Get().AddCom(this);
		flag = false;
		m_IsClicked = true;
	}

	private void OnClick()
	{
		m_IsClicked = true;
	}

	private void OnDrag()
	{
		m_IsClicked = true;
	}

	private void Update()
	{
		if (base.transform.gameObject.active && flag)
		{
			DragWinManager.Get().AddCom(this);
			flag = false;
			m_IsClicked = true;
		}
	}
}
