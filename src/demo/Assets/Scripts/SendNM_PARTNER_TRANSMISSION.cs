using UnityEngine;

/// <summary>
/// Formats a message with two ints and two bytes. m_RightId is written before m_LeftId, the reverse
/// of their declaration order, and then m_IsSave and m_Type follow.
/// </summary>
public class SendNM_PARTNER_TRANSMISSION : NetMsg
{
    public int m_LeftId;
    public int m_RightId;
    public byte m_IsSave;
    public byte m_Type;
    public SendNM_PARTNER_TRANSMISSION()
    {
        m_ID = 879;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt(m_RightId);
        FormatInt(m_LeftId);
        FormatByte(m_IsSave);
        FormatByte(m_Type);
        return EndFormat();
    }
}
