using UnityEngine;

// Base of the screen managers: GameUI keeps them in its layers and updates them, EUI loads the board (m_SrcName) of each.
public class UIBase
{
	public string m_Name = string.Empty;
	public string m_SrcName = string.Empty;
	public bool m_is_SendLoad = false;
	public bool m_isOpen = false;

	public virtual void Init()
	{
	}

	public virtual void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (isShow && !m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
	}

	// The toggle of a window's button: shows it when hidden, hides it when shown.
	public virtual void Show()
	{
		Show(!m_isOpen);
	}

	public virtual void Update()
	{
	}

	// Opening a window closes the others of its priority type; closing it gives the type up unless another still shows.
	public void PrioritySet(bool isShow)
	{
		m_isOpen = isShow;
		if (isShow)
		{
			PriorityManager.Get().SetCurrentOpenUI(this);
		}
		else
		{
			PriorityManager.Get().currentOpenType = PriorityManager.Get().CheckCurrentType(this);
		}
	}
}
