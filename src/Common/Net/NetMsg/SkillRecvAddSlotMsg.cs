/*
 * Handles reply 698 to an add-shortcut request. UnFomatMsg fills the fields, then Execute applies
 * the result. Any nonzero errID stops processing. Slot type 1 updates SkillManager, slot type 2
 * updates ShortcutManager, and other types are ignored.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;

/// <仙术请求添加快捷栏操作结果 698>
public class SkillRecvAddSlotMsg : NetMsg
{
    public byte errID;       //!< 错误代码
    public int  slotTypeID;  //!< 快捷栏类型：1普通快捷栏，2Auto快捷栏
    public int  slotPos;     //!< 快捷栏位置
    public int  shortcutId;  //!< 快捷技能ID
    public int  shortcutType = 1; //!< 快捷类型
    public SkillRecvAddSlotMsg()
        : base()
    {
        m_ID = 698;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (errID != 0)
        {
            return;
        }
        // For example, errID 0, slotTypeID 2, shortcutType 1, slotPos 3 and shortcutId 500 calls
        // UpdateSlotInfo(3, 1, 500, true). Slot type 1 passes only the ID and position.
        switch(slotTypeID)
        {
            case 1:
                {
                    SkillManager.Get().UpdateLianjiSlot(shortcutId, slotPos);
                }
                break;
            case 2:
                {
                    ShortcutManager.Get().UpdateSlotInfo(slotPos, shortcutType, shortcutId, true);
                }
                break;
            default:
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        errID = NetMsg.UnFormatByte();
        slotTypeID = NetMsg.UnFormatInt();
        // The wire order is the error byte, then the ints for slot type, shortcut type, position
        // and ID. This differs from the field declaration order.
        shortcutType = NetMsg.UnFormatInt();
        slotPos = NetMsg.UnFormatInt();
        shortcutId = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillRecvAddSlotMsg();
    }
}
