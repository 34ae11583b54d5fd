/*
 * Keeps the model of the skill shortcut bar: a dictionary of ShortcutData keyed by slot position,
 * plus the shortcut board view once it has been assigned. Show requests the board resource from
 * EUI on the first call only. After that, it switches the board's visibility whenever the board
 * exists. UpdateSlotInfo writes one slot's id, type and cooldown channel, and marks the matching
 * learned skill in SkillManager with that slot. It then pushes the result to the board and asks
 * SkillManager to refresh its own shortcut display.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShortcutManager : UIBase
{
    private static ShortcutManager m_Manager = null;
    public ShortcutBroad m_shortcutBroad = null;
    public Dictionary<int, ShortcutData> m_dicShortcutList = null;
    public static int iShortcutCount = 3;
    public static UIAtlas S_SKILLATLAS = null;
    public static ShortcutManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ShortcutManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ShortcutManager";
        m_SrcName = "MShortcutBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        // m_is_SendLoad makes the load request happen once; visibility changes only take effect
        // after m_shortcutBroad has been assigned.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_shortcutBroad != null)
        {
            m_shortcutBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // On opening, the book-skill marker is hidden and the board is reset through
                // InitClose.
                m_shortcutBroad.m_BookSkillSprite.gameObject.active = false;
                m_shortcutBroad.InitClose();
            }
        }
    }

    /// <summary>
    /// slotPos must already be a key of m_dicShortcutList. Passing b as false empties the slot and
    /// unlinks the skill from it.
    /// </summary>
    public void UpdateSlotInfo(int slotPos, int shortcutType, int shortcutid, bool b = true)
    {
        m_dicShortcutList[slotPos].m_slotPos = slotPos;
        if (b)
        {
            // Rounds the id down to level 1 of its spell: with m_skillspellLengthx 1000, 10001003
            // / 1000 * 1000 + 1 = 10001001.
            m_dicShortcutList[slotPos].m_shortcutID = shortcutid / SkillManager.Get().m_skillspellLengthx * SkillManager.Get().m_skillspellLengthx + 1;
        }
        else
        {
            m_dicShortcutList[slotPos].m_shortcutID = 0;
        }
        m_dicShortcutList[slotPos].m_shortcutType = shortcutType;
        if (shortcutid != 0)
        {
            SkillAttr temp = SkillManager.Get().GetSkillByID(shortcutid);
            if (temp != null)
            {
                if (b)
                {
                    m_dicShortcutList[slotPos].m_cdchannel = temp.m_waitCDChannel;
                    temp.slotpos = slotPos;
                }
                else
                {
                    m_dicShortcutList[slotPos].m_cdchannel = 0;
                    temp.slotpos = -1;
                }
            }
            else
            {
                // An id that is not among the learned skills leaves the slot empty, even when b is
                // true.
                m_dicShortcutList[slotPos].m_shortcutID = 0;
            }
        }
        else
        {
            // An id of 0 gives channel -1, which differs from the 0 written when b clears a known
            // skill.
            m_dicShortcutList[slotPos].m_cdchannel = -1;
        }
        if (m_shortcutBroad != null)
        {
            m_shortcutBroad.UpdateSlotInfoView(slotPos, shortcutType, m_dicShortcutList[slotPos].m_shortcutID, m_dicShortcutList[slotPos].m_cdchannel);
        }
        SkillManager.Get().UpdateFaliShortcut();
    }
}
