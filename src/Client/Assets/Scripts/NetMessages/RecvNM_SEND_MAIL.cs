/*
 * Decodes one mail and appends it to the local mail list unless a mail with the same id is already
 * there. It then flags the mailbox board for update and sets the mail notice. A duplicate id
 * returns early, leaving the list, flag and notice untouched.
 */
using System;
using UnityEngine;

//发送邮件
public class RecvNM_SEND_MAIL : NetMsg
{
    MailItem item;
    long guid;
    public RecvNM_SEND_MAIL()
    {
        m_ID = (int)NETMSGHEADDEFINE.SEND_MAIL;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SEND_MAIL();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        foreach( MailItem mail in GameMain.GetMe().m_Data.m_MailList)
        {
            if (mail.id == item.id)
                return;
        }
        GameMain.GetMe().m_Data.m_MailList.Add(item);
        MailBoxBoardManager.Get().NeedUpdate = true;
        MailBoxBoardManager.setMailNotice();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        item = new MailItem();
        item.id = UnFormatInt64();
        guid = UnFormatInt64();
        // Only a byte of exactly 1 marks the mail read, and any other value leaves it unread.
        item.Readed = (UnFormatByte() ==(byte)1)? true : false;
        item.Sender = UnFormatString();
        item.Subject = UnFormatString();
        item.Content = UnFormatString();
        item.Exp = UnFormatInt();
        item.Golden = UnFormatInt();
        item.retainDays = UnFormatInt();
        int cntTemp = UnFormatInt();//邮件物品数量
        for (int i = 0; i < cntTemp; i++)
        {
            // C# evaluates arguments left to right, so the first int read becomes addItem's first
            // argument. A count of zero or less adds no items.
            item.addItem(UnFormatInt(), UnFormatInt());
        }

        EndUnFormat();
    }
}
