/*
 * Formats a message of iDestRoleId as an int followed by two bytes, iDestRoleType then
 * iOperateType. The caller sets all three before FomatMsg runs.
 */
using UnityEngine;

public class SendNM_SPC_NEWTRAINTRY:NetMsg
{
    public int iDestRoleId;
    public byte iDestRoleType;
    public byte iOperateType;
    public SendNM_SPC_NEWTRAINTRY()
    {
        m_ID = 983;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt(iDestRoleId);
        FormatByte(iDestRoleType);
        FormatByte(iOperateType);
        return EndFormat();
    }
}
