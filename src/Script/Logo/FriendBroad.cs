/*
 * Drives the friend interface: the friend list panel, the one-to-one chat window, add-friend
 * requests, delete-confirmation notices, and a minimized chat window placed under the main screen.
 * Start registers with FriendManager, styles shared background sprites, and closes every subpanel.
 * It then fills the list from the player's friends and replays network messages FriendManager
 * queued before this component existed. Shared state lives in frdData: the current chat partner,
 * open flags, the request list and limits. Requests to the server go out as FriendMsg with a
 * numeric type, and friend-list refreshes are throttled to once per 30 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

//界面交互
public class FriendBroad : MonoBehaviour 
{	
	public GameObject FriendPanelObj; 
	public FastAddFriend fastAddFriend;
	public GameObject ChatWindowPanelObj;
	
	public GameObject FriendListObj;
	public GameObject AddFriendUIObj;
	public GameObject NoticeObj;
	
	public FriendHuiFu m_FriendHuiFuPanel;
	public UIChatWindowInput chatwinInput;
	public UIFriendLists friendList;
	/// <summary>
	/// Delete-notice clones made by OpenDelFrdUI; ExistSameNotice scans them and CloseNotice
	/// removes them.
	/// </summary>
	public List<GameObject> noticeObjList = new List<GameObject>();
	public FriendData frdData;	
	
	public UISprite chatobjhead;
	public UILabel chatobjtitle;
	
	public GameObject MinChatWindowObj;
	public GameObject BubbleButtonObj;
	public GameObject YouButtonObj;
	
	/// <summary>
	/// Set before the queued messages are replayed and stays true afterwards.
	/// </summary>
	public bool startok = false;
	private ETimer m_eTimer = new ETimer();
	/// <summary>
	/// Seconds to wait between friend-list requests; canSend is false while the wait runs.
	/// </summary>
	private float fsendUpdateinterval = 30;
	private bool canSend = true;
	
	public ChatRecordList chatRecordList;
	/// <summary>
	/// One scroll step moves the chat list by this many pixels; panelheight is the lowest allowed y
	/// of the chat list.
	/// </summary>
	private int m_fontSize = 22;
	private int panelheight = 200;
	
	public UILabel friendCountLabel;
	
	public  List<UISprite> m_PubList = new List<UISprite>();
    public  List<UISprite> m_PubList1 = new List<UISprite>();
	public  List<UISprite> m_PubList2 = new List<UISprite>();
	public  List<UISprite> m_PubList3 = new List<UISprite>();
	public  List<UISprite> m_PubList4 = new List<UISprite>();

	// Use this for initialization
	void Start () 
	{	
		frdData = FriendManager.Get().frdData;
		FriendManager.Get().frdBroad = this;		
		GameUI.Get().m_GameList.Add(FriendManager.Get());
		chatRecordList.maxEntries = frdData.recordlimit;
		friendList = FriendListObj.GetComponent<UIFriendLists>();
		friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString()+"/"+frdData.frdlimit.ToString();
		foreach(UISprite item in m_PubList)
		{
			item.atlas = GameUI.Get().m_PubBGAtlas;
			item.spriteName = "bg";
			// Sprites whose name contains "1" or "2" get the second background color; all others
			// get the first.
			if(item.name.Contains("1")|| item.name.Contains("2"))
			{
				item.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				item.color = GameUI.Get().m_BGColor1;
			}
		}

        foreach (UISprite item in m_PubList1)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
            item.spriteName = "huawenditu";
			item.MakePixelPerfect();
        }

		foreach (UISprite item in m_PubList2)
		{
			item.atlas = GameUI.Get().m_PubBGAtlas;
			item.spriteName = "tag1";
			item.MakePixelPerfect();
		}

		foreach (UISprite item in m_PubList3)
		{
			item.atlas = GameUI.Get().m_PubBGAtlas;
			item.spriteName = "guanbi";
			item.MakePixelPerfect();
		}

		foreach (UISprite item in m_PubList4)
		{
			item.atlas = GameUI.Get().m_PubBGAtlas;
			item.spriteName = "fengexian";
			item.MakePixelPerfect();
		}

		chatobjhead.atlas = GameUI.Get().m_HeadsAtlas;
		SetFont();
		InitClose();
		startok = true;

		// Closing sends nothing, because only the opening path requests the list.
		CloseFriendUI(true);
		foreach(FrdBlkInfo item in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
		{
			AddFriend(item);
		}
		
		// Replayed after the list is filled so these messages find the friends, then cleared so
		// each runs once.
		if(FriendManager.Get().recvMsgList.Count != 0)
		{
			foreach(NetMsg item in FriendManager.Get().recvMsgList)
			{
				item.ContinueMsg();
			}
			
			FriendManager.Get().recvMsgList.Clear();
		}
		
		new LoadCommond(TickLoad);
	}
	
	/// <summary>
	/// Returns false while the main screen's broad doesn't exist yet, and true once the mini window
	/// is reparented.
	/// </summary>
	bool TickLoad()
    {
        if (MainManager.Get().m_Broad == null)
        {
            return false;
        }

        MinChatWindowObj.transform.parent = MainManager.Get().m_Broad.transform.FindChild("M_center/bottom/plane");
        // Only y changes; x and z keep the values they had.
        MinChatWindowObj.transform.localPosition = new Vector3(MinChatWindowObj.transform.localPosition.x, 319.0f, MinChatWindowObj.transform.localPosition.z);
        return true;
    }
	
	//初始化关闭UI界面
	public void InitClose()
	{
		FriendPanelObj.SetActiveRecursively(false);
		AddFriendUIObj.SetActiveRecursively(false);
		ChatWindowPanelObj.SetActiveRecursively(false);
		NoticeObj.SetActiveRecursively(false);
		fastAddFriend.OpenBlankFastAddPanel(false);
		MinChatWindowObj.SetActiveRecursively(false);
		m_FriendHuiFuPanel.ShowHuiFuPlane(false,true);
		frdData.ischatopen = false;
		// The root is reactivated after the recursive deactivation, while its children stay
		// inactive.
		MinChatWindowObj.active = true;
		YouButtonObj.GetComponent<MinYouButton>().ShowYouBut(true);
	}

	//设置字体
	void SetFont()
	{
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
	}
		
	void Update()
	{
		// Once the 30 s pass, sending is allowed again and the timer is stopped.
		if(!canSend && m_eTimer.TimePass(fsendUpdateinterval))
		{
			canSend = true;
			m_eTimer.Stop();
		}
	}
	
	//关闭与打开 右上好友按按钮
	public void CloseFriendUI(bool close)
	{
		frdData.isopen = !close;
		if(!close)
		{
			// The panel opens either way, but the list request goes out at most once per interval.
			if(canSend)
			{
				new RecvFriendListMsg{roleid = GameMain.m_sGameMain.m_Me.GetGUID()}.Send();
				canSend = false;
				m_eTimer.Start();
			}
			
			FriendPanelObj.SetActiveRecursively(true);
		}
		else
		{
			FriendPanelObj.SetActiveRecursively(false);
		}
		
		FriendManager.Get().PrioritySet(true);
	}
	
	//打开聊天界面
	public void OpenChatWindow(FrdBlkInfo fbi)
	{
		// Reopening the current partner keeps the window, including its scroll and input.
		if(fbi == frdData.chatfrdinfo)
		{
			return;
		}
		frdData.chatfrdinfo = fbi;
		UpdateChatWindowInfo();
		chatRecordList.Clear();
		List <ChatRecord>OfflineMsgList = new List <ChatRecord>();
		foreach(ChatRecord cr in frdData.chatfrdinfo.chatrecordlist)
		{
			//2是离线信息		
			if(cr.type != 2)
			{
				UpdateChatWindowView(cr);
				OfflineMsgList.Add(cr);
			}
		}		
		frdData.chatfrdinfo.chatrecordlist = OfflineMsgList;
		
		for(int i = 0; i < frdData.MinBubbleChatList.Count; i++)//清空以前聊天时出来的聊天框，信息都保存在对方的信息列表里了
		{
			if(frdData.MinBubbleChatList[i].objname == frdData.chatfrdinfo.objname)
			{
				
				BubbleButtonObj.GetComponent<MinBubbleButton>().RemoveMsg(frdData.chatfrdinfo.objname);
				break;
			}
		}
		
	
		// Restores the draft that ResetChatWindowInfo saved for this partner.
		chatwinInput.text = fbi.remainTalk;
		ChatWindowPanelObj.SetActiveRecursively(true);
		frdData.ischatopen = true;
		
		//选中
		chatwinInput.SendMessage("OnSelectTrue", SendMessageOptions.DontRequireReceiver);
		chatwinInput.selected = true;
		chatwinInput.isselected = true;
	}
	
	public void ResetChatWindowInfo(bool open = false)
	{
		// Only closes when open is false and a partner is set. It saves the draft into remainTalk
		// before clearing the partner.
		if(!open && frdData.chatfrdinfo != null)
		{
			ChatWindowPanelObj.SetActiveRecursively(false);
			frdData.chatfrdinfo.remainTalk = chatwinInput.text;
			frdData.chatfrdinfo = null;
			
			chatobjtitle.text = string.Empty;
			frdData.ischatopen = false;
		}
	}
	
	//更新聊天界面基本信息
	public void UpdateChatWindowInfo()
	{
		chatobjtitle.text = string.Format(GameUI.Get().GetDicText(10240), frdData.chatfrdinfo.objname);
		chatobjhead.spriteName = MusterBroad.GetHeadImgName(frdData.chatfrdinfo.headid);
	}
	
	//更新聊天区的窗口
	public void UpdateChatWindowView(ChatRecord cr)
	{
		string rolename = string.Empty;
		string context = string.Empty;
		string title = string.Empty;
		string chatcontext = string.Empty;
		// Type 0 is the player's own line and type 1 the partner's; both pass the abuse filter and
		// get colored name and time tags. Any other type is a system line: no title and unfiltered
		// text.
		if(cr.type == 0)
		{
			rolename = GameMain.m_sGameMain.m_Me.GetName();
			title = "[00FFFF]"+rolename +"[-]   [00FF00]【" + cr.strTime +"】[-]";
			chatcontext = ChatManager.Get().ReplaceAbuseWords(cr.strContext);
		}
		else if (cr.type == 1)
		{
			rolename = frdData.chatfrdinfo.objname; 
			title = "[00FFFF]"+rolename +"[-]   [00FF00]【" + cr.strTime +"】[-]";
			chatcontext = ChatManager.Get().ReplaceAbuseWords(cr.strContext);
		}
		else
		{
			rolename = GameUI.Get().GetDicText(10241);
			title = string.Empty;
			chatcontext = cr.strContext ;			
		}
		context = "Ф"+ chatcontext;
		chatRecordList.Add(cr.type, title, context);	
	}
	
	//发聊天消息
	public void SendChatMsg()
	{
		bool empty = true;
		char ch;
		string srcstr = chatwinInput.text;
		// Only ' ' counts as blank, so "   " is rejected while a tab is sent as content.
		for(int i = 0; i < srcstr.Length; i++)//判断空格
		{
			ch = srcstr[i];
			if(ch != ' ')
			{
				empty = false;
			}
		}
		
		if(chatwinInput.text == string.Empty || empty)
		{
			FriendManager.Get().RecvChatWindowMsg(2,frdData.chatfrdinfo.objname,GameUI.Get().GetDicText(10242));
			chatwinInput.text = string.Empty;
			return;
		}
		else
		{
			ChatWindowMsg cwm = new ChatWindowMsg();
			cwm.rolename = frdData.chatfrdinfo.objname;
			cwm.context = chatwinInput.text;
			cwm.Send();
			// Echoed locally as type 0 after sending, so the player's line appears at once.
			FriendManager.Get().RecvChatWindowMsg(0,frdData.chatfrdinfo.objname,cwm.context);
			
			
			foreach(UIFriend frd in friendList.offlinefriendlist)
			{
				if(frd.rolename == frdData.chatfrdinfo.objname)
				{
					// Adds the type 2 note 10243 when the partner is in the offline list.
					FriendManager.Get().RecvChatWindowMsg(2,frdData.chatfrdinfo.objname,GameUI.Get().GetDicText(10243));
					break;
				}
			}
			
			chatwinInput.text = string.Empty;
			chatwinInput.selected = true;
		}
	}
	
	//请求界面
	public void OpenRequestUI()
	{
		for(int i = 0; i < frdData.requestList.Count; i++)
		{
			// Each pending request opens the add window in mode 1; type 0 is the default
			// elsewhere.
			UpdateFastAddWindow(frdData.requestList[i], 1);
		}
		FriendManager.Get().PrioritySet(true);

	}
			
	//好友删除界面
	public void OpenDelFrdUI(string frdname)
	{
		// At most one delete notice per name. The clone copies the template's parent, position and
		// scale.
		if(!ExistSameNotice(frdname, NoticeType.DELETEFRIEND))
		{
			//生成
			GameObject tempNotice = Instantiate(NoticeObj) as GameObject;
			tempNotice.transform.parent = NoticeObj.transform.parent;
			tempNotice.transform.localPosition = NoticeObj.transform.localPosition;
			tempNotice.transform.localScale = NoticeObj.transform.localScale;
			noticeObjList.Add(tempNotice);			
			
			//更改信息
			FriendNotice notice = tempNotice.GetComponent<FriendNotice>();
			if(notice != null)
			{
				notice.m_dealName = frdname;
				notice.m_noticeType = NoticeType.DELETEFRIEND;
				notice.m_contextLabel.text = string.Format(GameUI.Get().GetDicText(10244), frdname);
				tempNotice.SetActiveRecursively(true);
			}		
		}		
	}
	
	//是否存在同一种类的提醒界面
	public bool ExistSameNotice(string requestname, NoticeType noticetype)
	{
		FriendNotice tempNotice = null;
		for(int i = 0; i < noticeObjList.Count; i++)
		{
			tempNotice = noticeObjList[i].GetComponent<FriendNotice>();
			if(tempNotice.m_dealName == requestname && tempNotice.m_noticeType == noticetype)
			{
				return true;
			}
		}
		return false;
	}
	

	//同意添加
	public void AcceptAddMsg(string currequestname)
	{		
		// At the limit, shows 10245 and replies with type 6 and error code 1 instead of accepting.
		if(GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count == frdData.frdlimit)			
		{
			ScreenFlowWordMgr.Get().Add(10245);
			FriendMsg msg = new FriendMsg();
			msg.rolename = currequestname;
			msg.type = 6;
			msg.errcode = 1;
			msg.Send();
			return;
		}
		
		// An existing friend gets message 10246 and nothing is sent.
		foreach(FrdBlkInfo item in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
		{
			if(item.objname == currequestname)
			{
				ScreenFlowWordMgr.Get().Add(10246);		
				return;
			}
		}
		
		FriendMsg tempmsg = new FriendMsg();
		tempmsg.rolename = currequestname;
		// Type codes used here: 4 accepts a request, 5 rejects one, 1 deletes a friend.
		tempmsg.type = 4;
		tempmsg.Send();
		
	}
	
	//拒绝添加
	public void RejectAddMsg(string currequestname)
	{
		FriendMsg tempmsg = new FriendMsg();
		tempmsg.rolename = currequestname;
		tempmsg.type = 5;
		tempmsg.Send();	
	}
	
	//删除好友（确定）
	public void DelFriendYes(string frdname)
	{
		FriendMsg tempmsg = new FriendMsg();
		tempmsg.rolename = frdname;
		tempmsg.type = 1;
		tempmsg.Send();
	}	
	
	//角色添加好友
	public void AddFriend(FrdBlkInfo friendinfo)
	{
		if(friendinfo != null)
		{
			friendList.Add(friendinfo);
			// The count label reads "count/limit", e.g. "12/50".
			friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString()+"/"+frdData.frdlimit.ToString();
		}		
	}
	
	//角色删除好友
	public void DeleteFriend(FrdBlkInfo friendinfo)
	{
		if(friendinfo != null)
		{
			friendList.Del(friendinfo);
			friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString()+"/"+frdData.frdlimit.ToString();
		}
	}
	
	//更新添加好友窗口
	public void UpdateFastAddWindow(FastAddFriendInfo fafi, int type = 0)
	{
		if(fafi != null)
		{
			fastAddFriend.OpenBlankFastAddPanel(true, type);
			// The name list is cleared first, so the window gets only the entry passed in.
			frdData.alladdnamelist.Clear();
			fastAddFriend.InsertFastFriend(fafi);
		}
	}
	
	#region 聊天窗口的上下滚动和拖动
	//聊天框滚轮事件
	public void CWUpAndDown(float val)
	{
		float TotalHeight = chatRecordList.TotalHeight;
		
		// Scrolling happens only when the content is taller than m_ChatHeight, and y stays inside
		// panelheight..TotalHeight-m_ChatHeight+panelheight. E.g. 500 and 300 give 200..400. From
		// y 250, val 1 moves 22 px down to 228, while val 3 would reach 184 and snaps to 200.
		float currentY = chatRecordList.transform.localPosition.y - (val * m_fontSize);//1格22像素
			
		if(chatRecordList != null && TotalHeight-ChatRecordList.m_ChatHeight> 0.0f)
		{
			if(currentY > panelheight && currentY < TotalHeight-ChatRecordList.m_ChatHeight + panelheight)
			{
				chatRecordList.transform.localPosition += new Vector3(0.0f, -(val * m_fontSize), 0.0f);
			}
			else if(val > 0)
			{
				chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, panelheight, chatRecordList.transform.localPosition.z);
			}
			else if(val < 0)
			{
				chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, TotalHeight-ChatRecordList.m_ChatHeight + panelheight, chatRecordList.transform.localPosition.z);
			}
		}	
	}
	
	public void DragContent(float val)
	{
		// Same clamping rules as CWUpAndDown, driven by drag amount instead of wheel steps.
		float TotalHeight = chatRecordList.TotalHeight;
		
		float currentY = chatRecordList.transform.localPosition.y - (val * m_fontSize);//1格22像素
			
		if(chatRecordList != null && TotalHeight-ChatRecordList.m_ChatHeight> 0.0f)
		{
			if(currentY > panelheight && currentY < TotalHeight-ChatRecordList.m_ChatHeight + panelheight)
			{
				chatRecordList.transform.localPosition += new Vector3(0.0f, -(val * m_fontSize), 0.0f);
			}
			else if(val > 0)
			{
				chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, panelheight, chatRecordList.transform.localPosition.z);
			}
			else if(val < 0)
			{
				chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, TotalHeight-ChatRecordList.m_ChatHeight + panelheight, chatRecordList.transform.localPosition.z);
			}
		}
	}
	#endregion
	
	//查看详细信息
	private void ViewDetail()
	{
		// Opens the partner's details by guid, then closes the chat and saves its draft.
		MusterManager.Get().ViewInfo(frdData.chatfrdinfo.guid, 0);
		ResetChatWindowInfo();
		FriendManager.Get().PrioritySet(true);
	}
	
	//提醒界面是否打开
	public bool IsNoticeOpen()
	{
		for(int i = 0; i < transform.GetChildCount() ; i++)
		{
			// Instantiate adds "(Clone)" to copy names, which is how notice copies are told apart
			// from the template.
			if(transform.GetChild(i).name.Contains("NoticeUI(Clone)"))
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void CloseNotice()
	{	
		// Hides the template, then destroys each direct child whose name marks it as a notice
		// clone and removes it from noticeObjList.
		NoticeObj.SetActiveRecursively(false);	
		for(int i = 0; i < transform.GetChildCount() ; i++)
		{
			if(transform.GetChild(i).name.Contains("NoticeUI(Clone)"))
			{
				noticeObjList.Remove(transform.GetChild(i).gameObject);
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}
}
