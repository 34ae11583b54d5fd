/*
 * Builds request 838, which shares an item. It writes the header followed by the Int64 itemguid;
 * Clone returns an empty instance for reuse.
 */
using System;
using Games.GlobeDefine;

/// <分享装备到世界838>
public class SendShareItemMsg : NetMsg
{
    public Int64 itemguid;//物品ID
    public SendShareItemMsg()
    {
        m_ID = 838;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendShareItemMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(itemguid);

        return NetMsg.EndFormat();
    }
}
