/*
 * Outgoing message that sends only the current login type, as its ToString text, after the header.
 */
using UnityEngine;

public class RechargeLogMsg : NetMsg
{
    public RechargeLogMsg()
    {
        m_ID = 1039;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        FormatString(LoginData.m_LoginType.ToString());
        return EndFormat();
    }
}
