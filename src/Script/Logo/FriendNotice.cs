using UnityEngine;

// One confirmation box of the friend board (a copy of NoticeUI): whose name it is about and what Yes will do.
public class FriendNotice : MonoBehaviour
{
	public string m_dealName = string.Empty;
	public NoticeType m_noticeType;
	public UILabel m_contextLabel;
}
