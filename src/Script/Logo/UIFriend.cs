using UnityEngine;

// One row of the friend list; a click opens the private chat with that friend.
public class UIFriend : MonoBehaviour
{
	public string rolename = string.Empty;
	[System.NonSerialized]
	public FrdBlkInfo m_Info;
	public UILabel m_NameLabel;
	public UILabel m_LevelLabel;

	public void SetInfo(FrdBlkInfo info)
	{
		m_Info = info;
		rolename = info.objname;
		m_NameLabel.text = info.objname;
		m_LevelLabel.text = info.objlevel.ToString();
		// Offline friends are greyed.
		m_NameLabel.color = info.isonline ? Color.white : Color.gray;
	}

	void OnClick()
	{
		FriendManager.Get().frdBroad.OpenChatWindow(m_Info);
		FriendManager.Get().PrioritySet(true);
	}
}
