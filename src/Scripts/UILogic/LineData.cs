/*
 * Fills one row with a player's name and level; its add button can be used only once, because
 * OnAdd marks the entry dealt, greys the button and hands the name to the FastAddFriend above the
 * row.
 */
using UnityEngine;

// 快速好友界面、请求列表上的一行
public class LineData : MonoBehaviour
{
	public FastAddFriendInfo fafi;
	public UILabel m_lblName;
	public UILabel m_lblLevel;

	public void UpdateView()
	{
		m_lblName.text = fafi.rolename;
		m_lblLevel.text = fafi.level.ToString();
		if (fafi.isdealed)
		{
			DealButton();
		}
		else
		{
			transform.FindChild("Button").collider.enabled = true;
			transform.FindChild("Button/Background").GetComponent<UISprite>().color = Color.white;
		}
	}

	// 已处理过的行，添加按钮置灰
	public void DealButton()
	{
		transform.FindChild("Button").collider.enabled = false;
		transform.FindChild("Button/Background").GetComponent<UISprite>().color = Color.grey;
	}

	// 本行“添加”按钮
	void OnAdd()
	{
		fafi.isdealed = true;
		DealButton();
		NGUITools.FindInParents<FastAddFriend>(gameObject).SingleAddFriend(fafi.rolename);
	}
}
