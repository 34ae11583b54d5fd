using UnityEngine;

public class SendNM_QUERY_RESET_WISHGRID : NetMsg
{
    public long m_xiulianchangGuid;
    public long m_playerGuid;
    public int m_itemID;
    public SendNM_QUERY_RESET_WISHGRID()
    {
        m_ID = 716;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    /// <summary>
    /// Two 64-bit GUIDs, m_xiulianchangGuid then player, followed by the item ID as an int.
    /// </summary>
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_xiulianchangGuid);
        FormatInt64(m_playerGuid);
        FormatInt(m_itemID);
        return EndFormat();
    }
}
