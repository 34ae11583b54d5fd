/*
 * Message 317 uses the same layout in both directions: an int skillID followed by an int slotPos
 * after the header. Execute only decodes these into the fields and triggers no further action.
 * Clone returns an empty instance.
 */
using System;

/// <服务器回应删除一个仙术 317>
public class SkillRecvDelSkillMsg : NetMsg
{
    public int skillID;
    public int slotPos;

    public SkillRecvDelSkillMsg()
    {
        m_ID = 317;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    //----------------------client

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt(skillID);
        NetMsg.FormatInt(slotPos);

        return NetMsg.EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) //需要重载，某些msg没有execute，但重载后可以Clone
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        skillID = NetMsg.UnFormatInt();
        slotPos = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public override NetMsg Clone()
    {
        return new SkillRecvDelSkillMsg();
    }
}
