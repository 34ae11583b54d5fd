using UnityEngine;

/// <summary>
/// Handles the reply to entering a LHSL map by matching one error byte against
/// TeamWorkEnterMapResult. Success shows nothing. Each of the five failure values shows its own
/// floating text, and a byte that matches no case is ignored.
/// </summary>
public class RecvLHSLEnterMapResMsg  : NetMsg
{
    byte iErrorId;

    public RecvLHSLEnterMapResMsg()
    {
        m_ID = 1062;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLEnterMapResMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        switch (iErrorId)
        {
            // The enum members are cast to byte so that they can be compared with the raw byte
            // read from the message.
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_SUCCESS:
                break;
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_NOTINTEAM:
                ScreenFlowWordMgr.Get().Add(26044);
                break;
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_INMAP:
                ScreenFlowWordMgr.Get().Add(26045);
                break;
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_NOTINVITE:
                ScreenFlowWordMgr.Get().Add(26046);
                break;
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_OTHERERROR:
                ScreenFlowWordMgr.Get().Add(26047);
                break;
            // Text 34011 is also shown by the relive result handler for its code 3.
            case (byte)TeamWorkEnterMapResult.ENTERLHSLRESULT_NOTINBARRACKS:
                ScreenFlowWordMgr.Get().Add(34011);
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        iErrorId = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
