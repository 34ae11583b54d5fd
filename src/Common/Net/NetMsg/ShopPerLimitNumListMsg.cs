/*
 * Builds request 825, which writes the header and the Int64 m_MuserGUID. Execute only calls
 * UnFomatMsg with the received buffer, and this class does not override that method. Clone returns
 * a blank instance.
 */
using System;
using UnityEngine;

/// <商城成就限购信息825>
public class SendShopPerLimitNumListMsg : NetMsg
{
    public Int64 m_MuserGUID;
    public SendShopPerLimitNumListMsg():base()
    {
        m_ID = 825;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendShopPerLimitNumListMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) //需要重载，某些msg没有execute，但重载后可以Clone
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();
        NetMsg.FormatInt64(m_MuserGUID);

        return NetMsg.EndFormat();
    }
}
