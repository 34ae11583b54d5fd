/*
 * Formats a message of iDestRoleID as an int followed by the isSave byte. This type sets m_Secret
 * to 111, not the 123 that most of these types use.
 */
using UnityEngine;

public class SendNM_SPC_NEWTRAINSAVE:NetMsg
{
    public int iDestRoleID;
    public byte isSave;
    public SendNM_SPC_NEWTRAINSAVE()
    {
        m_ID = 985;
        m_MsgLen = 0;
        m_Secret = 111;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt(iDestRoleID);
        FormatByte(isSave);
        return EndFormat();
    }
}
