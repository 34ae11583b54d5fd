using UnityEngine;

/// <summary>
/// Reports a kick from the LHSL instance. The byte after the head is cast to
/// TeamWorkInstaceKickType without a range check and passed to
/// LunHuiShiLianPrepareManager.KickHome.
/// </summary>
public class RecvLHSLKickedMsg : NetMsg
{
    byte iErrorId;

    public RecvLHSLKickedMsg()
    {
        m_ID = 1067;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLKickedMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LunHuiShiLianPrepareManager.Get().KickHome( (TeamWorkInstaceKickType)iErrorId);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        iErrorId = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
