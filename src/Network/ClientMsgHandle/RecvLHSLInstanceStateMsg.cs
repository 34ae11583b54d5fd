using UnityEngine;

/// <summary>
/// Forwards the LHSL instance state to LunHuiShiLianPrepareManager. The single byte after the head
/// is cast to BP_INSTANCE_STATE without a range check, so any byte value is passed on.
/// </summary>
public class RecvLHSLInstanceStateMsg : NetMsg
{
    byte iInstanceState;

    public RecvLHSLInstanceStateMsg()
    {
        m_ID = 1059;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLInstanceStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LunHuiShiLianPrepareManager.Get().UpdateInstanceState((BP_INSTANCE_STATE)iInstanceState );
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        iInstanceState = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
