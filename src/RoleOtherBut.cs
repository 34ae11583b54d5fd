/*
 * Handles clicks on the RoleOtherManager board by name. Yuan and skill checks switch its tab while
 * the board exists, close hides it, and Model or any unknown name does nothing.
 */
using UnityEngine;

public class RoleOtherBut : MonoBehaviour
{
    void OnClick()
    {
        switch (gameObject.name)
        {
            case "Check(yuan)":
                if (RoleOtherManager.Get().m_Broad != null)
                {
                    RoleOtherManager.Get().m_Broad.ChangeYuanAndSkillTag(RoleOtherBroad.EM_OTHERTAG.OTHERTAG_YUAN);
                }
                break;
            case "Check(skill)":
                if (RoleOtherManager.Get().m_Broad != null)
                {
                    RoleOtherManager.Get().m_Broad.ChangeYuanAndSkillTag(RoleOtherBroad.EM_OTHERTAG.OTHERTAG_SKILL);
                }
                break;
            case "Button(close)":
                RoleOtherManager.Get().Show(false);
                break;
            case "Model":
                break;
            default:
                break;
        }
    }
}
