/*
 * Decodes a role's name, level, camp and guild for the friend panel. When FriendManager has no
 * board yet, the message itself is handed to MsgOpenPanel. Otherwise ContinueMsg pushes the four
 * fields into UpdateFriendInfo at once.
 */
using UnityEngine;
using LanlaLin;

public class RecvChatWindowInfoMsg : NetMsg
{
    public string rolename = string.Empty;
    public short level;
    public short camp;
    public string guild = string.Empty;

    public RecvChatWindowInfoMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CHAT_WINDOW_INFO_RES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvChatWindowInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

		if (FriendManager.Get().frdBroad == null)
		{
			FriendManager.Get().MsgOpenPanel(this);
		}
		else
		{
			ContinueMsg();
		}
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        rolename = NetMsg.UnFormatString();
        level = NetMsg.UnFormatShort();    // 等级
        camp = NetMsg.UnFormatShort();     // 势力
        guild = NetMsg.UnFormatString();  	// 战团


        NetMsg.EndUnFormat();
    }

	/// <summary>
	/// Reads only fields that UnFomatMsg fills, so it is meaningful only after decoding.
	/// </summary>
	public override void ContinueMsg()
	{
		FriendManager.Get().UpdateFriendInfo(this.rolename, this.level, this.camp, this.guild);
	}
}
