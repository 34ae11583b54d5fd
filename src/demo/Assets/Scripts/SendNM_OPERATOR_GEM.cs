using UnityEngine;

/// <summary>
/// Formats a message made of a count byte followed by two or three 64-bit IDs.
/// </summary>
public class SendNM_OPERATOR_GEM : NetMsg
{
    public byte m_count;
    public long jw1ID;
    public long jw2ID;
    public long jw3ID;
    public SendNM_OPERATOR_GEM()
    {
        m_ID = 285;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatByte(m_count);
        FormatInt64(jw1ID);
        FormatInt64(jw2ID);
        // jw3ID is written only when m_count is exactly 3. With any other count, even 1 or 4,
        // jw1ID and jw2ID are still sent.
        if(m_count == 3)
        {
            FormatInt64(jw3ID);
        }
        return EndFormat();
    }
}
