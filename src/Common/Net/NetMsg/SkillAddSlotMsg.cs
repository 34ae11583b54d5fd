/*
 * Carries the add-shortcut request 697 both ways. FomatMsg writes four ints: slot type, category,
 * position and skill ID. UnFomatMsg reads only slot type, position and skill ID. Execute just
 * decodes into the fields.
 */
using System;

/// <仙术添加快捷栏 697>
public class SkillAddSlotMsg : NetMsg
{
    public int slotTypeID;  //!< 快捷栏类型：1普通快捷栏，2Auto快捷栏
    public int shortcuttype;//!< 快捷栏类别：1技能
    public int slotPos;     //!< 快捷栏位置
    public int skillID;     //!< 快捷技能ID

    public SkillAddSlotMsg()
        : base()
    {
        m_ID = 697;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(slotTypeID);
        NetMsg.FormatInt(shortcuttype);
        NetMsg.FormatInt(slotPos);
        NetMsg.FormatInt(skillID);
        return NetMsg.EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) 
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    /// <summary>
    /// The read order is slotTypeID, slotPos, then skillID. shortcuttype is not read, so it keeps
    /// whatever value it already had.
    /// </summary>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.slotTypeID = NetMsg.UnFormatInt();
        this.slotPos = NetMsg.UnFormatInt();
        this.skillID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillAddSlotMsg();
    }
}
