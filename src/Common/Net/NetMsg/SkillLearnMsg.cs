
/// <客服端请求学习技能 312>
public class SkillLearnMsg : NetMsg
{
    public int spellid;
    public SkillLearnMsg()
        : base()
    {
        m_ID = 312;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    //----------------------client
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // The payload is just the int spell ID after the header. Clone gives an empty instance
        // with ID 312.
        NetMsg.FormatInt(spellid);

        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new SkillLearnMsg();
    }
}
