/*
 * Handles reply 700 to a delete-shortcut request. A nonzero errID returns early, and slot type 1
 * takes no action. Slot type 2 clears the slot through ShortcutManager with the flag false. The
 * decoded layout matches reply 698.
 */
using System;

/// <仙术请求删除快捷栏操作结果 700>
public class SkillRecvDelSlotMsg : NetMsg
{
    public byte errID; //!< 错误代码
    public int slotTypeID; //!< 快捷栏类型：1普通快捷栏，2Auto快捷栏
    public int slotPos; //!< 快捷栏位置：从0开始计数
    public int shortcutID; //!< 快捷技能ID
    public int shortcutType = 1; //!< 类别 0无效 1代表技能
    public SkillRecvDelSlotMsg()
        : base()
    {
        m_ID = 700;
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
        switch (slotTypeID)
        {
            case 1:
                break;
            case 2:
                // This passes the literal 1 as the type, not the decoded shortcutType. For
                // example, slotPos 2 and shortcutID 500 call UpdateSlotInfo(2, 1, 500, false).
                ShortcutManager.Get().UpdateSlotInfo(slotPos, 1, shortcutID, false);
                break;
            default:
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errID = NetMsg.UnFormatByte();
        slotTypeID = NetMsg.UnFormatInt();
        shortcutType = NetMsg.UnFormatInt();
        slotPos = NetMsg.UnFormatInt();
        shortcutID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillRecvDelSlotMsg();
    }
}
