/*
 * Handles the reply to a mail deletion: it reads the mail id and a result byte, removes that mail
 * from the mailbox board on result 1, and shows a floating text for any other value.
 */
using System;
using UnityEngine;

public class RecvNM_DELETE_MAIL_RES : NetMsg
{
    private long id;
    private byte result;

    public RecvNM_DELETE_MAIL_RES()
    {
        this.m_ID = (short)0x391;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_DELETE_MAIL_RES();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.id = NetMsg.UnFormatInt64();
        this.result = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Parsing must run first because the branch below uses the fields it fills.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.result == 1)
        {
            MailBoxBoardManager.Get().deleteMailByID(this.id);
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(0x2791);
        }
    }
}
