/*
 * Handles the server's quick-add-friend reply. It unpacks a role name, then sex, profession, level
 * and fight values. It then either fills the friend panel's quick-add window with that candidate
 * or shows an empty window. An empty name also adds a system line to chat. If the friend panel
 * object does not exist yet, the message is handed to the friend manager's panel opener; otherwise
 * ContinueMsg runs at once.
 */
using UnityEngine;

public class RecvFriendFastAddMsg : NetMsg
{
	public RecvFriendFastAddMsg()	
	{
		m_ID = ( short )NetMsgID.FRIENDADD_FAST_ID;
				
		m_MsgLen = 0;
		m_Secret		= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvFriendFastAddMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        // An empty name means no candidate was sent; this chat notice comes before the panel
        // branch, so it is added in both cases.
        if (rolename == string.Empty)
        {
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10114));
        }
        if (FriendManager.Get().frdBroad == null)
            FriendManager.Get().MsgOpenPanel(this);
        else
            ContinueMsg();
	}	
	/// <summary>
	/// Reads fields in wire order: a string name, three shorts, then an int. Changing the order
	/// shifts every field after it.
	/// </summary>
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
        rolename = NetMsg.UnFormatString();
        sex = NetMsg.UnFormatShort();
        prof = NetMsg.UnFormatShort();
        level = NetMsg.UnFormatShort();
        fight = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}

    public override void ContinueMsg()
    {
        FriendBroad fb = FriendManager.Get().frdBroad;
        // The helper button is shown only when the quick-add subpanel is active and its m_type is
        // 1.
        if (fb != null && fb.fastAddFriend.gameObject.active && fb.fastAddFriend.m_type == 1)
        {
            fb.YouButtonObj.GetComponent<MinYouButton>().ShowYouBut(true);
        }
        if (rolename == string.Empty)
        {
            // For an empty name, shows the blank quick-add panel, hides the line list and disables
            // the add-all button.
            if (fb != null)
            {
                fb.fastAddFriend.OpenBlankFastAddPanel(true, 0);
                fb.fastAddFriend.LineListObj.SetActiveRecursively(false);
                fb.fastAddFriend.DisableAddAllBtn(true);
            }
        }
        else
        {
            FastAddFriendInfo info = new FastAddFriendInfo();
            info.Copy(rolename, sex, prof, level);
            // The new entry starts with isdealed false.
            info.isdealed = false;
            FriendManager.Get().frdBroad.UpdateFastAddWindow(info,0);
        }
		        
    }
      
    public string rolename = string.Empty;
    public short sex;
    public short prof;
    public short level;
    public int fight;
	
};
