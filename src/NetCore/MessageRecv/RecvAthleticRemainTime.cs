/*
 * Receives one int refresh time and hands it to AthleticsHonourManager.SetRefreshTime. The call is
 * made inside UnFomatMsg, before EndUnFormat, so Execute only decodes.
 */
using UnityEngine;
using Games.GlobeDefine;

public class RecvAthleticRemainTime : NetMsg
{
    public RecvAthleticRemainTime()
    {
        m_ID = 1017;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvAthleticRemainTime();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
      
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        int RemainTime = NetMsg.UnFormatInt();
        AthleticsHonourManager.Get().SetRefreshTime(RemainTime);
        NetMsg.EndUnFormat();
    }
 
}
