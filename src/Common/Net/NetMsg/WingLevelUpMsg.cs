/*
 * Holds three wing requests that all use secret 567. Level-up 1077 and rank-up 1075 share one
 * layout: a type byte, an item ID int and an item count int. Infusion 1079 sends two ints, an
 * index and a partner ID. Each FomatMsg writes its fields after the header, and each Clone returns
 * a blank instance.
 */
using UnityEngine;

using Games.GlobeDefine;

//翅膀升级==============================================================================
/// <玩家发送给服务器进行翅膀升级 1077>
public class SendWingLevelUpMsg : NetMsg
{
    public byte type;
    public int m_ItemID;//使用的道具
	public int m_iCnt;//使用个数
    
    public SendWingLevelUpMsg()
    {
        m_ID = 1077;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    
    public override NetMsg Clone()
    {
        return new SendWingLevelUpMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        // The order is byte, int, int; the receiver reads by position.
        NetMsg.FormatByte(type);
        NetMsg.FormatInt(m_ItemID);
		NetMsg.FormatInt(m_iCnt);
        return NetMsg.EndFormat();
    }
}

/// <玩家发送给服务器进行翅膀升阶 1075>
public class SendWingRankUpMsg : NetMsg
{
    public byte mType;
    public int mItemId;
    public int mItemCnt;
    
    public SendWingRankUpMsg()
    {
        m_ID = 1075;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    
    public override NetMsg Clone()
    {
        return new SendWingRankUpMsg();
    }
    
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        // This uses the same byte, int, int order as the level-up request, but message ID 1075
        // tells the two apart.
        NetMsg.FormatByte(mType);
        NetMsg.FormatInt(mItemId);
        NetMsg.FormatInt(mItemCnt);
        return NetMsg.EndFormat();
    }
}

/// <玩家发送给服务器进行翅膀注灵 1079>
public class SendWingYuHuaMsg : NetMsg
{
    public int m_index;
    public int m_PartnerID;
    
    public SendWingYuHuaMsg()
    {
        m_ID = 1079;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    
    public override NetMsg Clone()
    {
        return new SendWingYuHuaMsg();
    }
    
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        // The index goes first and the partner ID second, both as ints.
        NetMsg.FormatInt(m_index);
        NetMsg.FormatInt(m_PartnerID);
        return NetMsg.EndFormat();
    }
}
