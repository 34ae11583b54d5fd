/*
 * Sends a title selection for a role. After the head it writes the 64-bit role ID first, then the
 * title ID as an int.
 */
using System;


public class SendChengHaoMsg : NetMsg
{

    public Int64 RoleID;
    public int TitleID;


    public SendChengHaoMsg()
    {
        m_ID = 119;
        m_MsgLen = 0;
        m_Secret = 111;


    }
    public override NetMsg Clone()
    {
        return new SendChengHaoMsg();
    }


    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(RoleID);
        NetMsg.FormatInt(TitleID);

        return NetMsg.EndFormat();
    }

}
