/*
 * Switches on the clicked object's name for the role board. Three checkboxes change its tab, close
 * hides it, fabao opens fabao selection, the model opens partner info for the selected role, and
 * gongming opens the equip effect panel. Unknown names do nothing.
 */
using UnityEngine;

public class RoleBut : MonoBehaviour
{
    void OnClick()
    {
        switch (gameObject.name)
        {
            case "Checkbox(qianghua)":
                // Board actions are skipped when RoleManager has no m_Broad.
                if (RoleManager.Get().m_Broad != null)
                {
                    RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_QiangHua);
                }
                break;
            case "Checkbox(lianhua)":
                if (RoleManager.Get().m_Broad != null)
                {
                    RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_LianHua);
                }
                break;
            // "Checkbox(juese)" selects TAG_Skill.
            case "Checkbox(juese)":
                if (RoleManager.Get().m_Broad != null)
                {
                    RoleManager.Get().m_Broad.ChangeYuanAndEquipTag(RoleBroad.EM_TAG.TAG_Skill);
                }
                break;
            case "Button(close)":
                RoleManager.Get().Show(false);
                break;
            case "Button(fabao)":
                FaBaoSelectManager.Get().Show(true);
                break;
			case "Model":
				if(RoleManager.Get().m_Broad != null)
				{
                    // The board's m_iCurSelRoleId with TAG_GENERAL opens partner info on the
                    // currently selected role.
                    PartnerInfoManager.Get().Show(true, RoleManager.Get().m_Broad.m_iCurSelRoleId, EM_GENERALTAG.TAG_GENERAL);

				}
				
				break;
            case "Button(gongming)":
				if(RoleManager.Get().m_Broad != null)
				{
					// The panel opens only while the role board exists, although nothing from the
					// board is passed.
					EquipEffectManager.Get().Show(true);
				}
				break;
            default:
                break;
        }
    }
}
