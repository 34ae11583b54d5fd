/*
 * Handles the reply to taking a mail's attachments. UnFomatMsg reads the mail id and a result byte
 * into fields. Execute then asks MailBoxBoardManager to act on that mail id only when the result
 * is 1.
 */
using UnityEngine;
using System;

// 领取邮件附件响应
public class RecvNM_GET_MAIL_FILES_RES : NetMsg
{
    private long id;		// 邮件ID
    private byte result;		// 是否领取成功

    public RecvNM_GET_MAIL_FILES_RES()
    {
        m_ID = 916;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_GET_MAIL_FILES_RES();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();

        // The field order after the header is fixed: an 8-byte id first, then a one-byte result.
        id = NetMsg.UnFormatInt64();
        result = NetMsg.UnFormatByte();
        EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (result == 1)
        {
            MailBoxBoardManager.Get().getMailFilesByID(id);
        }
        else
        {
        }
    }
}
