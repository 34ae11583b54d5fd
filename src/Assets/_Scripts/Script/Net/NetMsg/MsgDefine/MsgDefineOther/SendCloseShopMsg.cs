/*
 * Sends the private state, which nothing here sets so it stays 0, widened to a 64-bit integer
 * after the head. Execute only parses an incoming message of this ID and takes no further action.
 */
using System;


public class SendCloseShopMsg : NetMsg
{
    int state; // 0为关闭集市

    public SendCloseShopMsg()
    {
        m_ID = 820;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendCloseShopMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);//反格式化
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        // 格式化数据
        NetMsg.FormatInt64(state);

        return NetMsg.EndFormat();
    }


}
