// FastAddFriend.m_type: 0 快速好友信息界面(FastAddPanel), 1 请求列表(RequestList)
public static class FAST_ADD_TYPE
{
	public const int FASTADD_NORMAL = 0;
	public const int REQUESTLIST = 1;
}

// FriendManager.OpenAddfrdUI 的添加来源
public enum FRIEND_RELATE
{
	FRIEND_RECV_DIRECT = 0,		// 输入名字或查看他人时直接添加
	/// <summary>
	/// Implicitly 1, so reordering the members changes it.
	/// </summary>
	FRIEND_RECV_FA,				// 快速好友
}
