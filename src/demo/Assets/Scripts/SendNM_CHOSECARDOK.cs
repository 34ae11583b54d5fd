using UnityEngine;

/// <summary>
/// Formats a message whose body is the single byte index, which the caller must set before FomatMsg
/// is called.
/// </summary>
public class SendNM_CHOSECARDOK : NetMsg
{
    public byte index;
    public SendNM_CHOSECARDOK()
    {
        m_ID = 796;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatByte(index);
        return EndFormat();
    }
}
