/*
 * Drives one shortcut slot object whose behaviour depends on its name: clicking uses the slot's
 * skill, pressing changes its sprite alpha, and dragging and dropping move skills by sending slot
 * add and delete messages. A drag is carried through ItemManegerEx. FaliSkillInfo pushes tag 100
 * when a skill is dragged out of the skill list. OnDrag here pushes 101 when a skill leaves a slot
 * and records the source in m_lastDragShortcutData. OnDrop then pops the tag and ID to choose
 * which messages to send.
 */
using UnityEngine;

public class ShortcutInfo : MonoBehaviour
{
    /// <summary>
    /// Objects named ShortCutBtn1 to ShortCutBtn3 bind to entries 0 to 2 of m_dicShortcutList. Any
    /// other name keeps whatever m_shortcutdata value it already has.
    /// </summary>
    void Start()
    {
        if (name == "ShortCutBtn1")
        {
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[0];
        }
        else if (name == "ShortCutBtn2")
        {
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[1];
        }
        else if (name == "ShortCutBtn3")
        {
            m_shortcutdata = ShortcutManager.Get().m_dicShortcutList[2];
        }
    }

    void OnClick()
    {
        // Shortcut0 attacks the nearest monster. Other slots fire only when they hold a non-zero
        // shortcut ID and their name lacks ShortCutBtn, so the three bound ShortCutBtn objects
        // never use a shortcut by click.
        if (name == "Shortcut0")
        {
            SkillManager.Get().AttackNearMonster();
        }
        else if (m_shortcutdata != null && m_shortcutdata.m_shortcutID != 0 && !name.Contains("ShortCutBtn"))
        {
            ShortcutManager.Get().m_shortcutBroad.UseShortcut(m_shortcutdata.m_slotPos);
        }
    }
    void OnPress(bool pressed)
    {
        // Uses the same condition as OnClick, so only clickable slots react. The released alpha of
        // 188/255 is about 0.74, which leaves the slot slightly faded until it is pressed.
        if (name == "Shortcut0" || (m_shortcutdata != null && m_shortcutdata.m_shortcutID != 0 && !name.Contains("ShortCutBtn")))
        {
            if (pressed)
            {
                m_shortcutSprite.alpha = 1f;
            }
            else
            {
                m_shortcutSprite.alpha = 188f / 255f;
            }
        }
    }
    void OnSelect()
    {
        // Selection reuses the drop logic with no dragged object. OnDrop never reads its argument,
        // so the result is the same as a drop.
        OnDrop(null);
    }
    void OnDrop(GameObject dragedObj)
    {
        // Contains is case-sensitive. Shortcut0 and other names with "Shortcut" return here, but
        // ShortCutBtn (capital C) does not, so the bound buttons accept drops.
        if(name.Contains("Shortcut"))
        {
            return;
        }

        byte id;
        int dropid;
        // pop hands back the tag pushed when the drag started and the dragged skill ID.
        ItemManegerEx.Get().pop(out id, out dropid);
        if (id == 100)
        {
            // Tag 100 comes from FaliSkillInfo.OnDrag. Every type-1 slot holding the same skill
            // group gets a delete message first, so the skill leaves its old slot before the add
            // below places it here.
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                // Integer division by m_skillspellLengthx puts IDs with the same quotient into one
                // group, so different levels of one skill match. With a divisor of 100, 1201 and
                // 1203 both give 12.
                if (dropid / SkillManager.Get().m_skillspellLengthx == ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx && ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType == 1)
                {
                    SkillDelSlotMsg msg = new SkillDelSlotMsg();
                    // Messages carry the base ID plus the level minus one. A base of 1201 at level
                    // 3 sends 1203.
                    msg.skillID = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID + (int)SkillManager.Get().GetSkillByID(ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID).m_skillLevel - 1;
                    msg.slotTypeID = 2;
                    msg.shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType;
                    msg.slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos;
                    msg.Send();
                }
            }

            SkillAddSlotMsg smsg = new SkillAddSlotMsg();
            smsg.slotPos = m_shortcutdata.m_slotPos;
            smsg.skillID = dropid + (int)SkillManager.Get().GetSkillByID(dropid).m_skillLevel - 1;
            smsg.slotTypeID = 2;
            smsg.shortcuttype = 1;
            smsg.Send();
        }
        else if (id == 101)
        {
            // Tag 101 comes from OnDrag here, which has already sent the delete for the source
            // slot. Inside this branch id - 101 is 0, so the loop acts on the first slot whose
            // position is 0 and then breaks.
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                if (ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos == id - 101)
                {
                    // When this slot holds a skill, the two skills swap: this slot's skill goes to
                    // the recorded drag source slot, and the dragged skill comes here.
                    if (m_shortcutdata.m_shortcutID != 0)
                    {
                        SkillAddSlotMsg smsg1 = new SkillAddSlotMsg();
                        smsg1.slotPos = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_slotPos;
                        smsg1.skillID = m_shortcutdata.m_shortcutID + (int)SkillManager.Get().GetSkillByID(m_shortcutdata.m_shortcutID).m_skillLevel - 1;
                        smsg1.slotTypeID = 2;
                        smsg1.shortcuttype = m_shortcutdata.m_shortcutType;
                        smsg1.Send();

                        SkillAddSlotMsg smsg2 = new SkillAddSlotMsg();
                        smsg2.slotPos = m_shortcutdata.m_slotPos;
                        smsg2.skillID = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID + (int)SkillManager.Get().GetSkillByID(ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID).m_skillLevel - 1;
                        smsg2.slotTypeID = 2;
                        smsg2.shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutType;
                        smsg2.Send();
                    }
                    else
                    {
                        // For an empty target, the dragged ID is placed here as shortcut type 1.
                        SkillAddSlotMsg smsg = new SkillAddSlotMsg();
                        smsg.slotPos = m_shortcutdata.m_slotPos;
                        smsg.skillID = dropid + (int)SkillManager.Get().GetSkillByID(dropid).m_skillLevel - 1;
                        smsg.slotTypeID = 2;
                        smsg.shortcuttype = 1;
                        smsg.Send();
                    }
                    break;
                }
            }
            // Resetting the recorded ID lets OnDrag start a new drag of the same skill. clear
            // empties the ItemManegerEx holder.
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
            ItemManegerEx.Get().clear();

        }
        else if (dropid == 0 && name.Contains("ShortCutBtn"))
        {
            for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
            {
                if (SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID / SkillManager.Get().m_skillspellLengthx == ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx && ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType == 1)
                {
                    SkillDelSlotMsg msg = new SkillDelSlotMsg();
                    msg.skillID = (int)SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID + (int)SkillManager.Get().GetSkillByID(SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID).m_skillLevel - 1;
                    msg.slotTypeID = 2;
                    msg.shortcuttype = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutType;
                    msg.slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos;
                    msg.Send();
                }
            }

            SkillAddSlotMsg smsg = new SkillAddSlotMsg();
            smsg.slotPos = m_shortcutdata.m_slotPos;
            // Here the level comes from the selected skill's own attributes instead of a
            // GetSkillByID lookup.
            smsg.skillID = (int)SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillID + (int)SkillManager.Get().m_skillBroad.m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1;
            smsg.slotTypeID = 2;
            smsg.shortcuttype = 1;
            smsg.Send();
        }
    }
    void OnDrag()
    {
        // Uses the same case-sensitive name check as OnDrop, so names with "Shortcut" cannot start
        // a drag.
        if(name.Contains("Shortcut"))
            return ;
        // Later calls return here while this ID is recorded as the drag source, so the push and
        // the delete are sent only once per drag.
        if(ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID == m_shortcutdata.m_shortcutID)
            return ;
        // Only a slot with a positive ID starts a drag. The source slot is recorded and its delete
        // message is sent right away, and OnDrop's swap and reset rely on that record.
        if (m_shortcutdata.m_shortcutID > 0)
        {
            ItemManegerEx.Get().push(101, (int)m_shortcutdata.m_shortcutID, ShortcutManager.S_SKILLATLAS, SkillManager.Get().GetSkillByID(m_shortcutdata.m_shortcutID).m_iconname);
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_slotPos = m_shortcutdata.m_slotPos;
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = m_shortcutdata.m_shortcutID;
            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutType = m_shortcutdata.m_shortcutType;

            SkillDelSlotMsg msg = new SkillDelSlotMsg();
            msg.skillID = m_shortcutdata.m_shortcutID + (int)SkillManager.Get().GetSkillByID(m_shortcutdata.m_shortcutID).m_skillLevel - 1;
            msg.slotTypeID = 2;
            msg.shortcuttype = m_shortcutdata.m_shortcutType;
            msg.slotPos = m_shortcutdata.m_slotPos;
            msg.Send();
        }
    }

    /// <summary>
    /// This stays null until Start binds it or something else assigns it. OnClick and OnPress test
    /// it for null before use.
    /// </summary>
    public ShortcutData m_shortcutdata = null;
    public UINewFilledSprite m_cdSprite;
    public UISprite m_shortcutSprite;
}
