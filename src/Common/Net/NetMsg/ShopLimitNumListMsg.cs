/*
 * Builds request 821 for the shop's purchase-limit list. It writes the header and then the
 * player's Int64 m_MusterGUID, and Clone returns a fresh blank message.
 */
using System;
using UnityEngine;

/// <商城限购列表信息 821>
public class SendShopLimitNumListMsg : NetMsg
{
    public Int64 m_MusterGUID;      //玩家GUID

    public SendShopLimitNumListMsg()
    {
        m_ID = 821;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendShopLimitNumListMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        this.FormatHead();
        NetMsg.FormatInt64(m_MusterGUID);

        return NetMsg.EndFormat();
    }
}
