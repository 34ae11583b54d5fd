/*
 * Message 696 carries four int shortcut-bar limits: skill, mp, power and passive. FomatMsg and
 * UnFomatMsg use the same order, so a value encoded here decodes field for field. Per the field
 * notes, -1 marks a bar as unopened. Execute only decodes the values into the fields.
 */
using System;

/// <仙术快捷栏上限 696>
public class SkillSlotCountMsg : NetMsg
{
    public int slotSkill;   //!< 技能快捷栏最多个数 -1为未开启
    public int mpSkill;     //!< 元气快捷栏最多个数 -1为未开启
    public int powerSkill;  //!< 灵力快捷栏最多个数 -1为未开启
    public int passSkill;   //!< 被动技能快捷栏最多个数 （-1为未开启）

    public SkillSlotCountMsg()
        : base()
    {
        m_ID = 696;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(slotSkill);
        NetMsg.FormatInt(mpSkill);
        NetMsg.FormatInt(powerSkill);
        NetMsg.FormatInt(passSkill);
        return NetMsg.EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.slotSkill = NetMsg.UnFormatInt();
        this.mpSkill = NetMsg.UnFormatInt();
        this.powerSkill = NetMsg.UnFormatInt();
        this.passSkill = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillSlotCountMsg();
    }
}
