/*
 * Copy fills the link's kind, id and name; a click on a player name that isn't the local player
 * opens that player's detail board.
 */
using UnityEngine;

// 聊天、对话文字上的链接：type 2 为玩家名，点击查看该玩家
public class Link : MonoBehaviour
{
	public int type;
	public long id;
	public string fname = string.Empty;

	public void Copy(int linktype, long linkid, string name)
	{
		type = linktype;
		id = linkid;
		fname = name;
	}

	void OnClick()
	{
		if (type == 2 && id != GameMain.m_sGameMain.m_Me.GetGUID())
		{
			OtherDetailManager.Get().SetData(id, fname, true);
			OtherDetailManager.Get().Show(true);
		}
	}
}
