/*
 * Handles reply 313 to a learn request. The reply is an error byte and then an int skill ID.
 * Execute decodes it; errorID 0 calls SkillManager.LearnSkillNotice(skillID), and any nonzero
 * value calls ScreenFlowWordMgr's YuanBaoBuZu instead.
 */
using System;
using Games.GlobeDefine;
using UnityEngine;

/// <服务器回应学习仙术结果 313>//客户端接收的都是服务器告诉客户端的
public class SkillRecvLearnMsg : NetMsg
{
    public byte errorID;    //错误代码,0-成功
    public int skillID;     //技能id

    public SkillRecvLearnMsg()
    {
        m_ID = 313;
        m_MsgLen = 0;
        m_Secret = 357;
    }
    public override NetMsg Clone()
    {
        return new SkillRecvLearnMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (errorID == 0)
            SkillManager.Get().LearnSkillNotice(skillID);
        else
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorID = NetMsg.UnFormatByte();
        skillID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
