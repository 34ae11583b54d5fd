
/// <删除快捷栏仙术位 699>
public class SkillDelSlotMsg : NetMsg
{
    public int slotTypeID;  //!< 快捷栏类型：1普通快捷栏，2Auto快捷栏
    /// <summary>
    /// This defaults to 1, so the request goes out with category 1 unless the caller changes it.
    /// </summary>
    public int shortcuttype = 1;   //!< 快捷栏类别：1技能
    public int slotPos;     //!< 快捷栏位置
    public int skillID;     //!< 快捷技能ID

    public SkillDelSlotMsg()
        : base()
    {
        m_ID = 699;
        m_MsgLen = 0;
        m_Secret = 357;
    }
    public override byte[] FomatMsg()
    {
        // Request 699 uses the same four-int layout as the add request: slot type, category,
        // position, then skill ID.
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(slotTypeID);
        NetMsg.FormatInt(shortcuttype);
        NetMsg.FormatInt(slotPos);
        NetMsg.FormatInt(skillID);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillDelSlotMsg();
    }
}
