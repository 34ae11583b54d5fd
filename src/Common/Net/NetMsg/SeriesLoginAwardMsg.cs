/*
 * Builds message 1099, which writes the header, then the byte mSeriesId and then the byte
 * mConditionId, each as one byte in that order.
 */
using UnityEngine;

/// <系列条件登录成功 1099>
public class SendSERIESLOGINCONDITIONFINISH : NetMsg
{
    public byte mSeriesId;      
    public byte mConditionId; 

    public SendSERIESLOGINCONDITIONFINISH()
    {
        m_ID = 1099;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatByte(mSeriesId);
        NetMsg.FormatByte(mConditionId);
        return NetMsg.EndFormat();
    }
}
