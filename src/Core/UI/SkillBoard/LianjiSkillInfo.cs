/*
 * Handles a Lianji skill cell on the skill board. A click on a learned skill with no slot sends a
 * SkillAddSlotMsg to place it; any other click makes this cell the board's current Lianji skill
 * and shows its details. ChangeIcon picks normal or gray art and fades icons that have no slot.
 */
using UnityEngine;

public class LianjiSkillInfo :SkillInfo
{
    public int m_lianjiSlot;//连击技能的槽位
    public LianjiSkillInfo(){}


    void OnClick()
    {
        // Clicking the already selected skill does nothing once that skill has a slot.
        if (m_skillBroad.m_curLianjiSkillInfo == this && m_skillBroad.m_curLianjiSkillInfo.m_skillAttr.slotid > -1)
            return;

        if (m_skillAttr.m_skillLevel > 0 && m_skillAttr.slotid < 0)
        {
            SkillAddSlotMsg msg = new SkillAddSlotMsg();
            // The ID depends on the level: base ID plus level minus one, so base 1000 at level 3
            // sends 1002.
            msg.skillID = m_skillAttr.m_skillID + m_skillAttr.m_skillLevel - 1;
            msg.slotPos = m_skillAttr.m_lianjiSlot - 1;
            msg.slotTypeID = 1;
            msg.Send();
        }
        else
        {
            m_skillBroad.m_curLianjiSkillInfo = this;
            m_skillBroad.ShowLianjiInfo();
        }
    }

    public override void ChangeIcon()
    {
        if (m_skillAttr.m_skillLevel > 0)
        {
            m_iconSprite.spriteName = m_skillAttr.m_iconname;
        }
        else
        {
            m_iconSprite.spriteName = m_skillAttr.m_iconname + "gray";
        }

        // Slot IDs 0 to 5 draw opaque; anything else, including -1, draws at half alpha.
        if (m_skillAttr.slotid < 0 || m_skillAttr.slotid > 5)
        {

            m_iconSprite.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            m_iconSprite.color = Color.white;
        }

        this.gameObject.name = m_skillPos.x.ToString() + "_" + m_skillPos.y.ToString() +  m_skillAttr.m_skillname + (m_skillAttr.m_skillID + m_skillAttr.m_skillLevel - 1).ToString();
    }
}
