/*
 * Formats a message with iDestRoleId, the iDestRoleType byte and iSoulNum, then a key/value int
 * pair for each entry of soulList, in the dictionary's enumeration order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SendNM_SPC_BREAKTHROUGH : NetMsg
{
    public int iDestRoleId;
    public byte iDestRoleType;
    public int iSoulNum;
    public Dictionary<int, int> soulList;
    public SendNM_SPC_BREAKTHROUGH()
    {
        m_ID = 980;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt(iDestRoleId);
        FormatByte(iDestRoleType);
        // iSoulNum is written as set and is not taken from soulList.Count. soulList must be
        // non-null before formatting.
        FormatInt(iSoulNum);
        foreach (int key in soulList.Keys)
        {
            FormatInt(key);
            FormatInt(soulList[key]);
        }
        return EndFormat();
    }
}
