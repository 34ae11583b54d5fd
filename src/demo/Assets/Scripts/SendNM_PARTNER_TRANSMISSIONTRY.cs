using UnityEngine;

/// <summary>
/// Formats a message with three ints, i4DestPartnerId, i4SrcPartnerId and i4PreDestPartnerId in
/// that order, followed by the type byte. The caller sets all four beforehand.
/// </summary>
public class SendNM_PARTNER_TRANSMISSIONTRY : NetMsg
{
    public int i4DestPartnerId;
    public int i4SrcPartnerId;
    public int i4PreDestPartnerId;
    public byte type;
    public SendNM_PARTNER_TRANSMISSIONTRY()
    {
        m_ID = 910;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt(i4DestPartnerId);
        FormatInt(i4SrcPartnerId);
        FormatInt(i4PreDestPartnerId);
        FormatByte(type);
        return EndFormat();
    }
}
