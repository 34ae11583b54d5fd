/*
 * Handles ride board buttons. CloseButton calls Show() only when its parent is "RideBroad(Clone)",
 * PrevButton and NextButton page the board, and CallButton passes an index read from its parent's
 * name.
 */
using UnityEngine;

public class RideButton : DragWinProc {
    void OnClick()
    {
        if (name == "CloseButton" && transform.parent.name == "RideBroad(Clone)")
        {
           
			RideManager.Get().Show();
		}
        else if (name == "CallButton")
        {
            string panelname = transform.parent.name;
            // The index is whatever follows the first four characters, so a parent named "Item12"
            // gives 12. A name of exactly four characters returns early, and a shorter name or
            // non-digits would throw.
            panelname = panelname.Substring(4);
            if (panelname == string.Empty)
            {
                return;
            }
            RideManager.Get().m_RideBroad.itemClicked(int.Parse(panelname));
        }
        else if (name == "PrevButton")
        {
            RideManager.Get().m_RideBroad.PrevButtonPressed();
        }
        else if (name == "NextButton")
        {
            RideManager.Get().m_RideBroad.NextButtonPressed();
        }
    }
}
