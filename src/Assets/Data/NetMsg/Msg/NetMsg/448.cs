/*
 * Carries friend-list changes in both directions. Sending writes the header and roleid only.
 * Receiving unpacks an operation type, the friend's GUID, head id, name, level and two time
 * strings. ContinueMsg then applies that operation to the friend manager.
 */
using UnityEngine;

public class RecvFriendListMsg : NetMsg
{
    public RecvFriendListMsg()
	{
		m_ID = ( short )NetMsgID.FRIENDOP_ID;
		
		m_MsgLen = 0;
		m_Secret		= 123;
	}
	
	//发送
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// roleid must be set by the caller before sending; UnFomatMsg never fills it.
		NetMsg.FormatInt64(roleid);
		return NetMsg.EndFormat();
	}
	
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvFriendListMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        ContinueMsg();
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
        // Read order is short, long, short, string, short, string, string; the name comes before
        // the level on the wire.
        type = NetMsg.UnFormatShort();
        guid = NetMsg.UnFormatInt64();
        headid = NetMsg.UnFormatShort();
        rolename = NetMsg.UnFormatString();
        level = NetMsg.UnFormatShort();
        //最近登陆时间
        lastlogout = NetMsg.UnFormatString();
        //服务器时间
        servertime = NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}
	public override void ContinueMsg()
	{
        // Types 0 and 5 insert the same data and differ only in the last argument, 0 or 1. Type 1
        // deletes by name alone, and type 4 updates the entry in place. Any other type changes
        // nothing.
        switch (type)
        {
            case 0:
                FriendManager.Get().InsertFriend(guid, rolename, headid, level, lastlogout, servertime, 0);
                break;
            case 1:
                FriendManager.Get().DelFriend(rolename);
                break;
            case 4:
                FriendManager.Get().UpdateFriend(guid, rolename, headid, level, lastlogout, servertime);
                break;
            case 5:
                FriendManager.Get().InsertFriend(guid, rolename, headid, level, lastlogout, servertime,1);
                break;
            default:
                break;
        }
	}
	
	public short type;
	public long guid;
	public short headid;
	public short level;
	public long roleid;
	public string rolename = string.Empty;
	public string lastlogout=string.Empty;
	public string servertime=string.Empty;
};
