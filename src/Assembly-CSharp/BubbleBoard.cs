using UnityEngine;

// The reminder bubbles' board; BubbleManager only shows or hides it.
public class BubbleBoard : MonoBehaviour
{
	void Start()
	{
		BubbleManager.Get().m_Board = this;
		BubbleManager.Get().Show(BubbleManager.Get().m_isOpen);
	}
}
