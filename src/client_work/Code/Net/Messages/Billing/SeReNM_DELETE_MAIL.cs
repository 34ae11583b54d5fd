/*
 * Mail deletion, message 912. The client sends the mail id as an Int64. The reply echoes an id,
 * which Execute then removes from the local mailbox.
 */
using System;

/// <summary>
/// 删除邮件
/// </summary> 
public class SeReNM_DELETE_MAIL : NetMsg
{
    public long id;
    //** Constructor
    public SeReNM_DELETE_MAIL()
    {
        m_ID = 912;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_DELETE_MAIL();
    }
    //发送端组合信息
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(id);
        return NetMsg.EndFormat();
    }
    //接收端组合信息
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        id = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Uses the id read from the reply, not the one that was sent.
        MailBoxBoardManager.Get().deleteMailByID(id);
    }
}
