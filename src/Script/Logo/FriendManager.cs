using UnityEngine;
using System;
using System.Collections.Generic;

// Friends and private chat (FriendBroad); messages that come before the board are replayed by its Start.
public class FriendManager : UIBase
{
	private static FriendManager m_Manager;

	public FriendBroad frdBroad;
	public FriendData frdData;
	public List<NetMsg> recvMsgList = new List<NetMsg>();

	// How each pending add-friend question came about, sent with the request when the player says yes.
	private Dictionary<string, FRIEND_RELATE> m_AddRelate = new Dictionary<string, FRIEND_RELATE>();

	public static FriendManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new FriendManager();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "FriendManager";
		m_SrcName = "FriendBroad";
		frdData = new FriendData();
		new PriorityUI(this, PriorityType.PRIOR_FRIEND, WeightType.WEIGHT_ONE, true);
	}

	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (isShow && !m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		// The board itself stays: its chat bubble and request button live on the main HUD; closing closes its panels.
		if (frdBroad != null && !isShow)
		{
			frdBroad.InitClose();
			frdData.isopen = false;
		}
	}

	public override void Update()
	{
		// A request not answered within alivetime may be sent again.
		for (int i = frdData.sendrequestList.Count - 1; i >= 0; i--)
		{
			if (Time.time - frdData.sendrequestList[i].bornTime > frdData.alivetime)
			{
				frdData.sendrequestList.RemoveAt(i);
			}
		}
	}

	// Keeps a message that needs the board until the board is there (loading it).
	public void MsgOpenPanel(NetMsg recvMsg)
	{
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		recvMsgList.Add(recvMsg);
	}

	// The friend button: opens the friend panel, or closes it when open.
	public void FriendView()
	{
		if (frdBroad == null)
		{
			Show(true);
			new LoadCommond(TickFriendView);
			return;
		}
		m_isOpen = true;
		frdBroad.CloseFriendUI(frdData.isopen);
	}

	private bool TickFriendView()
	{
		if (frdBroad == null)
		{
			return false;
		}
		frdBroad.CloseFriendUI(false);
		return true;
	}

	// Asks the player to confirm adding rolename; yes sends the request (AddFriendYes).
	public void OpenAddfrdUI(string rolename, FRIEND_RELATE relate)
	{
		if (rolename == string.Empty || rolename == GameMain.m_sGameMain.m_Me.GetName())
		{
			return;
		}
		if (FindFriend(rolename) != null)
		{
			ScreenFlowWordMgr.Get().Add(10246);
			return;
		}
		if (GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count >= frdData.frdlimit)
		{
			ScreenFlowWordMgr.Get().Add(10245);
			return;
		}
		if (frdData.ContainRequest(rolename))
		{
			return;
		}
		m_AddRelate[rolename] = relate;
		if (frdBroad == null)
		{
			Show(true);
			new LoadCommond(TickOpenAddNotice, rolename);
			return;
		}
		OpenAddNotice(rolename);
	}

	private bool TickOpenAddNotice(object rolename)
	{
		if (frdBroad == null)
		{
			return false;
		}
		OpenAddNotice((string)rolename);
		return true;
	}

	private void OpenAddNotice(string rolename)
	{
		if (frdBroad.ExistSameNotice(rolename, NoticeType.ADDFRIEND))
		{
			return;
		}
		GameObject noticeObj = frdBroad.NoticeObj;
		GameObject tempNotice = UnityEngine.Object.Instantiate(noticeObj) as GameObject;
		tempNotice.transform.parent = noticeObj.transform.parent;
		tempNotice.transform.localPosition = noticeObj.transform.localPosition;
		tempNotice.transform.localScale = noticeObj.transform.localScale;
		frdBroad.noticeObjList.Add(tempNotice);

		FriendNotice notice = tempNotice.GetComponent<FriendNotice>();
		notice.m_dealName = rolename;
		notice.m_noticeType = NoticeType.ADDFRIEND;
		notice.m_contextLabel.text = string.Format(GameUI.Get().GetDicText(17022), rolename);
		tempNotice.SetActiveRecursively(true);
		PrioritySet(true);
	}

	// type 0: the player said yes, so the request goes to the server.
	public void AddFriendYes(string rolename, int type)
	{
		if (type == 0)
		{
			FRIEND_RELATE relate;
			m_AddRelate.TryGetValue(rolename, out relate);
			FriendMsg msg = new FriendMsg();
			msg.rolename = rolename;
			msg.type = 0;
			msg.errcode = (short)relate;
			msg.Send();
		}
		m_AddRelate.Remove(rolename);

		// One-key add asks about the next offer once this one is answered.
		if (frdData.isall && frdData.alladdnamelist.Contains(rolename) && frdBroad != null)
		{
			frdBroad.fastAddFriend.AllAddFriend(frdBroad.fastAddFriend.alladdobj);
		}
	}

	// The server took our request to rolename (FriendMsg type 9).
	public void InsertSendList(string rolename)
	{
		if (!frdData.ContainRequest(rolename))
		{
			SendRequest request = new SendRequest();
			request.rolename = rolename;
			frdData.sendrequestList.Add(request);
		}
	}

	// The answer to our request to rolename: 0 accepted, 1 refused, 2 no such player, 3-6 failed (FriendMsg errcode 0-3).
	public void RemoveSendList(string rolename, int reason)
	{
		frdData.RemoveRequest(rolename);
		string text;
		switch (reason)
		{
			case 0:
				text = GameUI.Get().GetDicText(17023);
				break;
			case 1:
				text = GameUI.Get().GetDicText(17024);
				break;
			case 2:
				text = GameUI.Get().GetDicText(17025);
				break;
			case 4:
				text = GameUI.Get().GetDicText(17026);
				break;
			default:
				text = GameUI.Get().GetDicText(17027);
				break;
		}
		ScreenFlowWordMgr.Get().Add(string.Format(text, rolename), 0);
	}

	// Someone asks to be our friend: the request waits in the request list behind the HUD's request button.
	public void DealRequestMsg(FastAddFriendInfo info)
	{
		foreach (FastAddFriendInfo request in frdData.requestList)
		{
			if (request.rolename == info.rolename)
			{
				return;
			}
		}
		frdData.requestList.Add(info);
		MainManager.Get().SetYouBut();
		if (frdBroad != null)
		{
			if (frdBroad.fastAddFriend.gameObject.active && frdBroad.fastAddFriend.m_type == 1)
			{
				frdBroad.UpdateFastAddWindow(info, 1);
			}
			frdBroad.YouButtonObj.GetComponent<MinYouButton>().ShowYouBut(true);
		}
	}

	// A friend of the list (RecvFriendListMsg type 0), or a new one (type 5, isnew 1).
	public void InsertFriend(long guid, string rolename, short headid, short level, string lastlogout, string servertime, int isnew)
	{
		frdData.servertime = servertime;
		FrdBlkInfo info = FindFriend(rolename);
		if (info != null)
		{
			UpdateFriend(guid, rolename, headid, level, lastlogout, servertime);
			return;
		}
		info = new FrdBlkInfo();
		info.isfriend = true;
		SetFriend(info, guid, rolename, headid, level, lastlogout);
		GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Add(info);
		frdData.RemoveRequest(rolename);
		if (frdBroad != null)
		{
			frdBroad.AddFriend(info);
		}
		if (isnew == 1)
		{
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(17028), rolename), 0);
		}
	}

	public void DelFriend(string rolename)
	{
		FrdBlkInfo info = FindFriend(rolename);
		if (info == null)
		{
			return;
		}
		GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Remove(info);
		if (frdBroad != null)
		{
			frdBroad.DeleteFriend(info);
		}
	}

	public void UpdateFriend(long guid, string rolename, short headid, short level, string lastlogout, string servertime)
	{
		frdData.servertime = servertime;
		FrdBlkInfo info = FindFriend(rolename);
		if (info == null)
		{
			return;
		}
		// The row moves between the online and offline parts of the list.
		if (frdBroad != null)
		{
			frdBroad.friendList.Del(info);
		}
		SetFriend(info, guid, rolename, headid, level, lastlogout);
		if (frdBroad != null)
		{
			frdBroad.friendList.Add(info);
		}
	}

	// Level, camp and guild of the one we chat with (the chat window's title).
	public void UpdateFriendInfo(string rolename, short level, short camp, string guild)
	{
		FrdBlkInfo info = FindChatInfo(rolename);
		if (info == null)
		{
			return;
		}
		info.Copy(level, camp, guild);
		if (frdBroad != null && frdData.chatfrdinfo == info)
		{
			frdBroad.UpdateChatWindowInfo();
		}
	}

	// A private chat line: type 0 ours, 1 theirs, 2 a notice of the client. It goes into the chat window when that
	// chat is open; a line of theirs otherwise waits behind the chat bubble.
	public void RecvChatWindowMsg(int type, string rolename, string context)
	{
		FrdBlkInfo info = FindChatInfo(rolename);
		if (info == null)
		{
			info = new FrdBlkInfo();
			info.objname = rolename;
		}
		ChatRecord cr = new ChatRecord();
		cr.Copy(type, DateTime.Now.ToString("HH:mm:ss"), context);
		info.chatrecordlist.Add(cr);
		if (info.chatrecordlist.Count > frdData.recordlimit)
		{
			info.chatrecordlist.RemoveAt(0);
		}

		if (frdBroad != null && frdData.ischatopen && frdData.chatfrdinfo == info)
		{
			frdBroad.UpdateChatWindowView(cr);
		}
		else if (type == 1)
		{
			if (!frdData.MinBubbleChatList.Contains(info))
			{
				frdData.MinBubbleChatList.Add(info);
			}
			if (frdBroad != null)
			{
				frdBroad.BubbleButtonObj.GetComponent<MinBubbleButton>().ShowMsg();
			}
		}
	}

	private FrdBlkInfo FindFriend(string rolename)
	{
		foreach (FrdBlkInfo item in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
		{
			if (item.objname == rolename)
			{
				return item;
			}
		}
		return null;
	}

	// The one we chat with may be a friend, the open chat or a waiting one who is no friend.
	private FrdBlkInfo FindChatInfo(string rolename)
	{
		FrdBlkInfo info = FindFriend(rolename);
		if (info != null)
		{
			return info;
		}
		if (frdData.chatfrdinfo != null && frdData.chatfrdinfo.objname == rolename)
		{
			return frdData.chatfrdinfo;
		}
		foreach (FrdBlkInfo item in frdData.MinBubbleChatList)
		{
			if (item.objname == rolename)
			{
				return item;
			}
		}
		return null;
	}

	// The server gives an online friend no logout time.
	private void SetFriend(FrdBlkInfo info, long guid, string rolename, short headid, short level, string lastlogout)
	{
		info.guid = guid;
		info.objname = rolename;
		info.headid = headid;
		info.objlevel = level;
		info.lastlogout = lastlogout;
		info.isonline = lastlogout == string.Empty || lastlogout == "0";
	}
}
