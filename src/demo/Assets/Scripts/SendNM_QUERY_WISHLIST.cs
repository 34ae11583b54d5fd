/*
 * Formats a message whose body is the single m_IsUpdate byte, which the caller sets before
 * formatting.
 */
using UnityEngine;

public class SendNM_QUERY_WISHLIST : NetMsg
{
    public byte m_IsUpdate;
    public SendNM_QUERY_WISHLIST()
    {
        m_ID = 712;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatByte(m_IsUpdate);
        return EndFormat();
    }
}
