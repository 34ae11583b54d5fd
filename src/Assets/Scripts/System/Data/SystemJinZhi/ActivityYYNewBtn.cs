using UnityEngine;

// A button of the operating-activity board (ActivityYYNew.m_yyBtn is its type): the board knows its prize and page
// buttons by its fields; the prize asks the manager (GetPrise), any other button closes the board.
public class ActivityYYNewBtn : MonoBehaviour
{
	void OnClick()
	{
		ActivityYYNewBoard board = ActivityYYNewManager.Get().m_yynewBoard;
		if (transform == board.m_prizeBtn)
		{
			ActivityYYNewManager.Get().GetPrise();
		}
		else if (transform == board.m_leftBtn)
		{
			board.PageLeft();
		}
		else if (transform == board.m_rightBtn)
		{
			board.PageRight();
		}
		else
		{
			ActivityYYNewManager.Get().Show(false);
		}
	}
}
