/*
 * Handles message 781 from the server, which carries one int CD channel. Execute decodes it and
 * then has CDManager reset that channel.
 */
using System;
using Games.GlobeDefine;


/// <技能请求清CD 781>
public class SkillRecvCdClearMsg : NetMsg
{
    public int m_cdchannel;
    public SkillRecvCdClearMsg()
        : base()
    {
        m_ID = 781;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    public override NetMsg Clone()
    {
        return new SkillRecvCdClearMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        CDManager.Get().ResetCDChannel(m_cdchannel);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_cdchannel = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }


}
