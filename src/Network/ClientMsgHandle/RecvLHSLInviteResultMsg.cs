using UnityEngine;

/// <summary>
/// Handles the result of a LHSL invite by matching one error byte against BAOTU_INVITE_ERROR. Each
/// failure shows its own floating text, while success and unknown bytes show nothing.
/// </summary>
public class RecvLHSLInviteResultMsg : NetMsg
{
    byte iErrorId;

    public RecvLHSLInviteResultMsg()
    {
        m_ID = 1138;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLInviteResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        switch (iErrorId)
        {
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_SUCCESS:
                break;
            // Text ids 26044 to 26047 are also used by RecvLHSLEnterMapResMsg, so editing those
            // texts changes what both handlers show.
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_NOT_TEAM_LEADER:
                ScreenFlowWordMgr.Get().Add(26044);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_NOT_INTEAM:
                ScreenFlowWordMgr.Get().Add(26045);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_OTHER_ERROR:
                ScreenFlowWordMgr.Get().Add(26046);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_OUTOF_MAXVALUE:
                ScreenFlowWordMgr.Get().Add(26047);
                break;
            // The not-level, not-open and not-in-barracks cases use ids 10655, 18013 and 10579,
            // which lie outside the 26000 range used by the other cases.
            case (byte)BAOTU_INVITE_ERROR.INVITERROR_NOTLEVEL:
                ScreenFlowWordMgr.Get().Add(10655);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_ISHANDLE:
                ScreenFlowWordMgr.Get().Add(26052);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITEERROR_NOTOPEN:
                ScreenFlowWordMgr.Get().Add(18013);
                break;
            case (byte)BAOTU_INVITE_ERROR.INVITERROR_NOTINBARRACKES:
                ScreenFlowWordMgr.Get().Add(10579);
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
