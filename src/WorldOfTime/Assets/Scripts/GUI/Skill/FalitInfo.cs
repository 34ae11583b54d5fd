/*
 * Turns a skill-board entry into the board's current skill when clicked or dragged, and lets a
 * dragged skill be dropped into a ShortcutInfo slot.
 */
using UnityEngine;

public class FaliSkillInfo : SkillInfo
{


    void OnClick()
    {
        // Reselecting the current skill does not refresh the info panel again.
        if (m_skillBroad.m_curFaliSkillInfo == this)
        {
            return;
        }
        m_skillBroad.m_curFaliSkillInfo = this;
        m_skillBroad.ShowFaliInfo();
    }

    void OnDrag()
    {
        OnClick();
        // Pushes tag 100 only when the skill type is not 4, the level is above 0, and
        // ItemManegerEx reports nothing held.
        if (m_skillAttr.m_skillType != 4 && m_skillAttr.m_skillLevel > 0 && ItemManegerEx.isnull)
        {
            ItemManegerEx.Get().push(100, (int)m_skillAttr.m_skillID, ShortcutManager.S_SKILLATLAS, m_skillAttr.m_iconname);
        }

    }
    public override void ChangeIcon()
    {
        if (m_skillAttr.m_skillLevel > 0)
        {
            m_iconSprite.atlas = ShortcutManager.S_SKILLATLAS;
            m_iconSprite.spriteName = m_skillAttr.m_iconname;
            // For example, position (2,3) with base ID 1201 at level 2 produces "2_3" plus the
            // skill name plus "1202".
            gameObject.name = this.m_skillPos.x.ToString() + "_" + this.m_skillPos.y.ToString() + this.m_skillAttr.m_skillname + (this.m_skillAttr.m_skillID + (int)this.m_skillAttr.m_skillLevel - 1).ToString();
        }
    }

    public UILabel m_leftDescLabel;

    public UISprite m_bkSprite;
}
