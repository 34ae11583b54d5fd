using UnityEngine;

/// <summary>
/// Sets the LHSL relive count in LunHuiShiLianReliveManager to the int the server sends. This
/// replaces the previous value, including any local increments made by the relive result handler.
/// </summary>
public class RecvLHSLReliveTimesMsg : NetMsg
{
    int iReliveTimes;

    public RecvLHSLReliveTimesMsg()
    {
        m_ID = 1070;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLReliveTimesMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        LunHuiShiLianReliveManager.Get().m_Data.m_reliveTimes = iReliveTimes;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        iReliveTimes = NetMsg.UnFormatInt();
        
        NetMsg.EndUnFormat();
    }
}
