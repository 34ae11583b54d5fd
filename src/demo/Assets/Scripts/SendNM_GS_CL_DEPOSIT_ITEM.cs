using UnityEngine;

/// <summary>
/// Formats a message with four 16-bit values written in a fixed order: m_fromtype, m_fromindex,
/// m_totype, m_toindex. The caller fills all four before FomatMsg runs, and any reordering changes
/// the body layout.
/// </summary>
public class SendNM_GS_CL_DEPOSIT_ITEM : NetMsg
{
    public short m_fromtype;
    public short m_fromindex;
    public short m_totype;
    public short m_toindex;
    public SendNM_GS_CL_DEPOSIT_ITEM()
    {
        m_ID = 349;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatShort(m_fromtype);
        FormatShort(m_fromindex);
        FormatShort(m_totype);
        FormatShort(m_toindex);
        return EndFormat();
    }
}
