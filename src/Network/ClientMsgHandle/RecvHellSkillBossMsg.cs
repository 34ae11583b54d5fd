/*
 * Handles the hell boss kill notice. It reads a kill count, a name, a time span, experience and a
 * boss id, copies them into HellJiShaManager's data and shows the kill prompt.
 */
using UnityEngine;

public class RecvHellSkillBossMsg : NetMsg
{
    byte m_iSkillCnt;
    string mName;
    int mTimeSpan;
    int mExp;
    int bossID = 0;

    public RecvHellSkillBossMsg()
    {
        m_ID = 1029;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvHellSkillBossMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        HellJiShaManager.Get().m_data.m_iSkillBossCnt = m_iSkillCnt;
        // The boss name shown comes from the name column of the npc_main row keyed by bossID.
        HellJiShaManager.Get().m_data.m_sBossName = TableManager.Get().GetTableFrom("npc_main").GetIniData(bossID.ToString(), "name");
        HellJiShaManager.Get().m_data.m_iTime = mTimeSpan;
        HellJiShaManager.Get().m_data.m_iExp = mExp;

        HellJiShaManager.Get().ShowJiShaTiShi(true);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        // Fields are read in this order: byte count, string, int time, int experience, int boss
        // id.
        m_iSkillCnt = NetMsg.UnFormatByte();
        mName = NetMsg.UnFormatString();
        mTimeSpan = NetMsg.UnFormatInt();
        mExp = NetMsg.UnFormatInt();
        bossID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
