/*
 * Routes clicks to the skill manager by the button's name and its parent's name. Operate buttons
 * act on the Fali or Lianji panel. Close buttons hide the board or go back to the Fali tag.
 * SetLianjiBtn swaps which panel is active.
 */
using UnityEngine;

public class SkillButton :DragWinProc
{
    void OnClick()
    {
        if (name.Equals("Operate Button"))
        {

            // Any Operate Button whose parent is not Fali Panel is handled as the Lianji one.
            if (transform.parent.name.Equals("Fali Panel"))
            {
                SkillManager.Get().m_skillBroad.FaliBtnOperate();
            }
            else
            {
                SkillManager.Get().m_skillBroad.LianjiBtnOperate();
            }
        }
        else if (name.Equals("Close Button") && transform.parent.name.Equals("Fali Panel"))
            SkillManager.Get().Show(false);
        else if (name.Equals("Close Button")  && transform.parent.name.Equals("Lianji Panel"))
        {
            SkillManager.Get().m_tag = SkillBoardTag.FALI;
            SkillManager.Get().Show(true);
        }
        else if (name.Equals("SetLianjiBtn"))
        {
            SkillManager.Get().m_skillBroad.m_FaliPanelObj.SetActiveRecursively(false);
            SkillManager.Get().m_skillBroad.m_LianjiPanelObj.SetActiveRecursively(true);
        }
    }
}
