/*
 * Formats a message of m_itemGuid as 64 bits followed by three bytes: m_paytype, m_ReturnMoneyType
 * and m_FastType, in that order.
 */
using UnityEngine;

public class SendNM_SPC_INTENSIFYITEM : NetMsg
{
    public long m_itemGuid;
    public byte m_paytype;
    public byte m_ReturnMoneyType;
    public byte m_FastType;

    public SendNM_SPC_INTENSIFYITEM()
    {
        m_ID = 113;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        FormatInt64(m_itemGuid);
        FormatByte(m_paytype);
        FormatByte(m_ReturnMoneyType);
        FormatByte(m_FastType);
        return EndFormat();
    }
}
