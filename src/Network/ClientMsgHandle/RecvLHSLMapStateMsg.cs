using UnityEngine;

/// <summary>
/// Updates one LHSL map's state in LunHuiShiLianManager. When the new state is PASSED, it also
/// shows text 26056 as floating text and adds the same text to chat as a system line.
/// </summary>
public class RecvLHSLMapStateMsg : NetMsg
{
    int iMapId;
    byte iMapState;

    public RecvLHSLMapStateMsg()
    {
        m_ID = 1063;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLMapStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LunHuiShiLianManager.Get().UpdateMapState(iMapId, (TeamWorkMapState)iMapState);

        if (iMapState == (byte)TeamWorkMapState.PASSED)
        {
            ScreenFlowWordMgr.Get().Add(26056);
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(26056));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        // The map id is an int and the state is a byte, read in that order.
        iMapId = NetMsg.UnFormatInt();
        iMapState = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
