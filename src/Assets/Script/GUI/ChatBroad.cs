/*
 * Shows chat records from ChatManager's shared ChatData in NGUI paragraph panels for the all and
 * system tabs, and fills the input with recalled lines or an @name private-message prefix. Start
 * binds to the manager, trims the backlog to ichatmsgcnt, and replays each stored record through
 * UpdatePrivateView or UpdateChatView, counting it in icurchatmsgcnt. Every shown line passes
 * through NewWord, which reuses a fixed pool of labels per list and restacks them from
 * chatLabelPos. NewWord in turn calls EncodingText, which turns marker-delimited text into label
 * text plus a link target. Update keeps the input focused and repeats arrow-key history recall
 * while a key is held.
 */
using UnityEngine;
using System.Collections.Generic;

public class MChatBroad : MonoBehaviour {
	
	private ChatData chatData;
	public UIParagraphs chat_AllParagraphs;
	public UIParagraphs chat_PrivateParagraphs;
	public UIParagraphs chat_SystemParagraphs;
	private UIParagraphs chat_CurParagraphs;
	
	public UIMyInput m_input;
	
	public UISprite chat_privateSprite;
	
	public List<UISprite> m_PubXianList = new List<UISprite>();
	
	public List<UILabel> chat_allLabels;
	public List<UILabel> chat_sysLabels;
	
	/// <summary>
	/// Anchor for the first label created in a list; ArrangeLabels puts the newest label here and
	/// stacks older ones above it.
	/// </summary>
	public Vector3 chatLabelPos = new Vector3(-350, -112.5f, 0);
	
	private bool privatenew;
	/// <summary>
	/// Index into BygonesList for arrow-key recall; while the input is unfocused, Update resets it
	/// to the list count, so the first Up shows the last entry.
	/// </summary>
	public int curnum = 10;
	private int tick;
	
	private UICheckbox allcheckbox;
	private UICheckbox privatecheckbox;
	private UICheckbox systemcheckbox;
	
	ETimer eTimer = new ETimer();
	/// <summary>
	/// Seconds an arrow key must stay held before recall repeats, measured by eTimer.
	/// </summary>
	float begonesintervals  = 0.15f;
	private string m_lastName = string.Empty;
	
	/// <summary>
	/// Set by PrivateChat so that the next Update refocuses the input.
	/// </summary>
	public bool b;
	
	void Start()
	{
		chatData = ChatManager.Get().chatData;
		
		ChatManager.Get().chatbd = this;
		GameUI.Get().m_GameList.Add(ChatManager.Get());
		
		transform.FindChild("Anchor").GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		chat_AllParagraphs.maxEntries = chatData.ichatmsgcnt;
		chat_SystemParagraphs.maxEntries = chatData.ichatmsgcnt;
		
		allcheckbox = transform.FindChild("Anchor/Tags/all btn").GetComponent<UICheckbox>();
		privatecheckbox	= transform.FindChild("Anchor/Tags/private btn").GetComponent<UICheckbox>();
		systemcheckbox	= transform.FindChild("Anchor/Tags/system btn").GetComponent<UICheckbox>();
		
		UISprite tmpSprite = transform.FindChild("Anchor/Background/SlicedSprite (daditu)").GetComponent<UISprite>();
		tmpSprite.atlas = GameUI.Get().m_PubBGAtlas;
		tmpSprite.spriteName = "bg";
		tmpSprite.color = GameUI.Get().m_BGColor1;
		
		foreach (UISprite s in m_PubXianList) {
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "fengexian";
			s.MakePixelPerfect();
		}
		
		// Drops the oldest entries from both lists together to keep their indexes paired, because
		// the loop below reads ChatList[i] for unviewedList[i].
		while (chatData.unviewedList.Count > chatData.ichatmsgcnt) {
			chatData.unviewedList.RemoveAt(0);
			chatData.ChatList.RemoveAt(0);
		}
		
		m_input.selected = true;
		(m_input.collider as BoxCollider).center = new Vector3(17f, 0, -3f);
		chat_CurParagraphs = chat_AllParagraphs;
		
		for (int i=0; i<chatData.unviewedList.Count; i++) {
			// Channel 4 records are shown as private messages; every other channel goes through
			// the common view.
			if (chatData.unviewedList[i].channel == 4) {
				UpdatePrivateView(chatData.ChatList[i] as Record);
			} else {
				UpdateChatView(chatData.ChatList[i] as Record);
			}
			chatData.icurchatmsgcnt ++;
		}

		InitClose();
		SetFont();
		
		if (ChatManager.Get().m_LastName != string.Empty) {
			PrivateChat(ChatManager.Get().m_LastName);
		}
	}
	
	void Update()
	{
		// Refocuses the input when a click lands in a panel whose name contains Chat or
		// Paragraphs, except the ChatWindow panel, objects named with char, and the Chat Popup
		// List.
		if(UICamera.selectedObject != null) {
			UIPanel p = NGUITools.FindInParents<UIPanel>(UICamera.selectedObject);
			if (p != null) {
				if (p.name.Contains("Chat") || p.name.Contains("Paragraphs")) {
					if (!p.name.Contains("ChatWindow") && !UICamera.selectedObject.name.Contains("char")
						&& !UICamera.selectedObject.name.Contains("Chat Popup List") && !m_input.selected) {
						m_input.selected = true;
					}
				}
			}
		}
		
		if (b) {
			m_input.selected = true;
			b = false;
		}
		
		if (m_input.selected) {
			// A key press recalls once at once and starts the timer; holding the key then recalls
			// again after each interval.
			if (Input.GetKeyDown(KeyCode.UpArrow)) {
				eTimer.Start();
				ShowBygones("up");
			} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
				eTimer.Start();
				ShowBygones("down");
			}
			if(Input.GetKeyUp(KeyCode.DownArrow)) {
				eTimer.Stop();
			} else if(Input.GetKeyUp(KeyCode.UpArrow)) {
				eTimer.Stop();
			}
			
			if(Input.GetKey(KeyCode.UpArrow)) {
				if(eTimer.TimePass(begonesintervals)) {
					eTimer.Stop();
					ShowBygones("up");
					eTimer.Start();
				}
			} else if(Input.GetKey(KeyCode.DownArrow)) {
				if(eTimer.TimePass(begonesintervals)) {
					eTimer.Stop();
					ShowBygones("down");
					eTimer.Start();
				}
			}
		} else {
			if(!m_input.selected) {
				if(chatData != null) {
					// Moves recall past the newest entry so the next Up starts from the end.
					if(curnum != chatData.BygonesList.Count) {
						curnum = chatData.BygonesList.Count;
					}
				}
			}
		}
	}
	
	void SetFont() {
		m_input.GetComponent<UILabel>().SetLabel(GameUI.Get().m_MyFont, -2f);
	}
	
	public void InitClose() {
		chat_AllParagraphs.gameObject.SetActiveRecursively(false);
		chat_SystemParagraphs.gameObject.SetActiveRecursively(false);
		// Runs after both lists are hidden, so the current one, which Start sets to the all list,
		// ends up visible.
		chat_CurParagraphs.gameObject.SetActiveRecursively(true);
	}
	
	void ShowBygones(string type) {
		// Moves curnum first and then clamps: with 3 entries, Up from 0 gives -1, resets to 0 and
		// leaves the input unchanged; Down from 2 clamps back to 2 in the same way.
		if(chatData.BygonesList.Count == 0) {
			return;
		}

		if (type == "up") {
			if((--curnum) < 0) {
				curnum = 0;
				return;
			} else {
				m_input.text = chatData.BygonesList[curnum].ToString();
			}
		}
		
		if (type == "down") {
			if((++curnum) > chatData.BygonesList.Count-1) {
				curnum = chatData.BygonesList.Count-1;
				return;
			} else {
				m_input.text = chatData.BygonesList[curnum].ToString();
			}
		}
	}
	
	/// <summary>
	/// Hides the list for the old tag, shows the one for the new tag and records it as current; tag
	/// 6 also ticks the all checkbox.
	/// </summary>
	public void ChangeTags(short tag, bool fromotherui = false) {
		ShowTextList(chatData.itag, false);
		chat_CurParagraphs = ShowTextList(tag, true);
		chatData.itag = tag;
		ChatManager.Get().UpdateMainLabel();
		if (chatData.itag == 6) {
			allcheckbox.isChecked = true;
		}
	}
	
	/// <summary>
	/// Tag 4 returns the private list without touching visibility or the channel; tag 5 maps to the
	/// system list, and every other tag, 6 included, maps to the all list, with both of those
	/// resetting chatData.ichannel to 0.
	/// </summary>
	UIParagraphs ShowTextList(short tag, bool isShow) {
		switch (tag)
		{
		case 4:
			return chat_PrivateParagraphs;
		case 5:
			chat_SystemParagraphs.gameObject.SetActiveRecursively(isShow);
			chatData.ichannel = 0;
			return chat_SystemParagraphs;
		default:
			chat_AllParagraphs.gameObject.SetActiveRecursively(isShow);
			chatData.ichannel = 0;
			return chat_AllParagraphs;
		}
	}
	
	public void ButtonSend() {
		// Hands the send button off to the input's own OnSubmit handler, if it has one.
		m_input.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}
	
	public void UpdateChatView(Record rd = null) {
		// With no record given, takes the next one from ChatList: while fewer than ichatmsgcnt
		// have been shown, it advances icurchatmsgcnt and reads that slot; once full, it drops the
		// oldest and reads the last slot, e.g. index 49 with a cap of 50.
		if (rd == null) {
			if (chatData.icurchatmsgcnt + 1 <= chatData.ichatmsgcnt) {
				chatData.icurchatmsgcnt++;
				rd = (chatData.ChatList[chatData.icurchatmsgcnt -1]) as Record;
			} else {
				chatData.ChatList.RemoveAt(0);
				rd = (chatData.ChatList[chatData.ichatmsgcnt -1]) as Record;
			}
		}
		
		Color color = NGUITools.ParseColor(chatData.channelcolor[(int)rd.channel], 0);
		// Builds marker-delimited text for EncodingText, in which the Г section carries the sender
		// name and its id in braces for the link.
		string chatmsg = "Ф" + string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel)) + "Г" + rd.fromuser + "{" + rd.sendid + "}Ф:" + rd.context;
		
		// System, boss and notice lines lose the colon after the sender section.
		if (rd.channel == (short)ChatChannels.CCT_SYSTEM || rd.channel == (short)ChatChannels.CCT_BOSS || rd.channel == (short)ChatChannels.CCT_NOTICE) {
			chatmsg = chatmsg.Replace("Ф:","Ф");
		}
		
		if (rd.channel == (short)ChatChannels.CCT_SYSTEM || rd.channel == (short)ChatChannels.CCT_BOSS || rd.channel == (short)ChatChannels.CCT_NOTICE) {
			// These channels go to the system list, with the new label visible only while that
			// list is current; other channels go to the all list, and each list passes its own
			// count as the pool size.
			if (chat_CurParagraphs == chat_SystemParagraphs) {
				NewWord(color, chatmsg, true, chat_sysLabels, chat_SystemParagraphs, chatData.isysmsgcnt);
			} else {
				NewWord(color, chatmsg, false, chat_sysLabels, chat_SystemParagraphs, chatData.isysmsgcnt);
			}
		} else {
			if (chat_CurParagraphs == chat_AllParagraphs) {
				NewWord(color, chatmsg, true, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
			} else {
				NewWord(color, chatmsg, false, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
			}
		}
		
	}
	
	public void UpdatePrivateView(Record rd = null) {
		if (rd == null) {
			if (chatData.icurchatmsgcnt + 1 <= chatData.ichatmsgcnt) {
				chatData.icurchatmsgcnt ++;
				rd = chatData.ChatList[chatData.icurchatmsgcnt-1] as Record;
			} else {
				chatData.ChatList.RemoveAt(0);
				rd = chatData.ChatList[chatData.ichatmsgcnt-1] as Record;
			}
		}
		string privatemsg = string.Empty;
		Color color = NGUITools.ParseColor(chatData.channelcolor[(int)rd.channel], 0);
		// Lines sent by the player name the receiver and its id, and received lines name the
		// sender; each direction uses its own dictionary text.
		if (rd.fromuser == GameMain.m_sGameMain.m_Me.GetName()) {
			privatemsg = "Ф" + string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel)) + GameUI.Get().GetDicText(10652) + "Г" + rd.touser + "{" + rd.receiveid + "}Ф" + GameUI.Get().GetDicText(10653) + ":" + rd.context;
		} else {
			privatemsg = "Ф" + string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel)) +  "Г" + rd.fromuser + "{" + rd.sendid + "}Ф" + GameUI.Get().GetDicText(10654) + ":" + rd.context;
		}
		
		// Strips every '#' from the built line, including any in the message body.
		privatemsg = privatemsg.Replace("#", string.Empty);
		
		// Private lines always go into the all list.
		if (chat_CurParagraphs == chat_AllParagraphs) {
			NewWord(color, privatemsg, true, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		} else {
			NewWord(color, privatemsg, false, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		}
	}
	
	public void PrivateChat(string fname, bool fromotherui = false) {
		if (fromotherui) {
			ChangeTags(6, fromotherui);
		}
		
		string privateStr = string.Empty;
		string curStr = m_input.text;
		string oldName = string.Empty;
		string oldMes = string.Empty;
		if (curStr != null && curStr != string.Empty && curStr[0] == '@') {
			// Splits at the first space, so oldName lies between @ and the space and oldMes after
			// it; with no space, both stay empty.
			for (int i=1; i<curStr.Length; i++) {
				if (curStr[i] == ' ') {
					oldName = curStr.Substring(1,i-1);
					oldMes = curStr.Substring(i+1);
					break;
				}
			}
		}
		if (!m_input.text.StartsWith("@")) {
			privateStr = "@" + fname + " " + curStr;
		} else if (m_lastName != oldName) {
			privateStr = "@" + fname + " ";
		} else {
			privateStr = "@" + fname + " " + oldMes;
		}
		
		m_input.text = string.Empty;
		m_input.selected = true;
		m_input.text = privateStr;
		m_input.SetKeyboardText(privateStr);
		m_lastName = fname;
		ChatManager.Get().m_LastName = m_lastName;
		
		b = true;
	}
	
	void UpdatePrivateTag() {
		// Flags a new private message unless the private tab is already current.
		if (chatData.itag == 4) {
			return;
		}
		privatenew = true;
	}
	
	#region NGUI GUI FUNCTIONS
	/// <summary>
	/// Walks from the newest label at the end of the list back to the oldest, placing each at pos
	/// and then raising pos by its scaled height. Example: a newest label of height 2 at scale 22
	/// sits at pos, and the one before it sits 44 higher.
	/// </summary>
	private void ArrangeLabels(List<UILabel> chatmsg,Vector3 pos) {
		for(int i = chatmsg.Count - 1;i >= 0;i --) {
			chatmsg[i].transform.localPosition = pos;
			pos += new Vector3(0, chatmsg[i].relativeSize.y * chatmsg[i].transform.localScale.y, 0);
		}
	}
	
	void OnEnable() {
		m_input.selected = true;
	}
	
	/// <summary>
	/// Creates labels under the paragraph's Table, with link, drag and collider components, until
	/// the list holds count of them. After that it moves the oldest label to the end and reuses it.
	/// The last label then gets the encoded text, colour and link data, and the list is restacked
	/// from pos.
	/// </summary>
	public void NewWord(Color color, string text, bool show, List<UILabel> labels, UIParagraphs paragraph, int count) {
		Vector3 pos = Vector3.zero	;
		
		if(labels.Count < count ) {
			if(labels.Count == 0) {
				pos = chatLabelPos;
				// Scale (0,1,0) limits dragging to the vertical axis.
				paragraph.GetComponent<UIDragObject>().scale = new Vector3(0, 1, 0);
			} else {
				pos = labels[labels.Count-1].transform.localPosition;
			}
			
			UILabel l = NGUITools.AddWidget<UILabel>(paragraph.gameObject);
			l.font = GameUI.Get().m_MyFont;
			l.pivot = UIWidget.Pivot.BottomLeft;
			l.SetLabelSize(22f);
			l.lineWidth = 700;
			labels.Add(l);
			
			l.transform.parent = paragraph.transform.FindChild("Table");
			
			l.gameObject.AddComponent<Link>();
			UIDragObject uiDragObj = l.gameObject.AddComponent<UIDragObject>();
			uiDragObj.target = paragraph.transform.FindChild("Table");
			uiDragObj.restrictWithinPanel = true;
			uiDragObj.dragEffect = UIDragObject.DragEffect.None;
			uiDragObj.scale = new Vector3(0, 1, 0);

			NGUITools.AddWidgetCollider(l.gameObject);
			
			// Hidden when added to a list that isn't current or while ChatManager.m_isOpen is
			// false.
			if (!show || !ChatManager.Get().m_isOpen) {
				l.gameObject.active = false;
			}
		} else {
			// When the pool is full, pos is read from the newest label before the rotation, so
			// restacking keeps the bottom line where it was.
			pos = labels[count-1].transform.localPosition;
			
			labels.Add(labels[0]);
			labels.RemoveAt(0);
		}
		
		int linkget;
		long lid;
		string fname = string.Empty;
		
		UILabel newLabel = labels[labels.Count-1];
		
		newLabel.text = EncodingText(text, out linkget, out lid, out fname);
		newLabel.color = color;
		
		Link ltag = newLabel.GetComponent<Link>();
		ltag.Copy(linkget, lid, fname);
		
		BoxCollider collider = newLabel.GetComponent<BoxCollider>();
		// Collider is a strip 8 wide and as tall as the text, centred so it spans x 0 to 8 and y 0
		// to the height from the bottom-left pivot.
		collider.size = new Vector3(8, newLabel.relativeSize.y, 0);
		collider.center = new Vector3(4, collider.size.y/2, 0);
		
		ArrangeLabels(labels, pos);
	}
	
	/// <summary>
	/// Cuts words at each marker into sections typed 0 to 3, dropping any text before the first
	/// marker. It then joins type 0 text as is, skips type 1, and writes the name before '{' for
	/// types 2 and 3, with type 3 wrapped in an NGUI colour tag. Type 2 also sets the out values
	/// from the id between the braces, and the last such section wins. Example: "ФxГN{12}Ф:hi"
	/// gives "xN:hi", with linktype 2, id 12 and fname N.
	/// </summary>
	string EncodingText(string words, out int linktype, out long id, out string fname) {
		linktype = 0;
		id = 0;
		fname = string.Empty;
		char[] SPLIT = new char[] {'Ф', 'Й', 'Г', 'Ж'};
		int index = words.IndexOfAny(SPLIT);
		
		string subWords = string.Empty;
		int type = 0;
		List<Section> source = new List<Section>();
		while (index != -1) {
			switch (words[index])
			{
			case 'Ф': type = 0; break;
			case 'Й': type = 1; break;
			case 'Г': type = 2; break;
			case 'Ж': type =3; break;
			default: type = 0; break;
			}
			
			int findIndex = words.IndexOfAny(SPLIT, index + 1);
			if (findIndex != -1) {
				subWords = words.Substring(index+1, findIndex - index - 1);
			} else {
				subWords = words.Substring(index+1);
			}
			
			index = findIndex;
			
			Section s = new Section();
			s.text = subWords;
			s.type = type;
			source.Add(s);
		}
		words = string.Empty;
		foreach (Section ss in source) {
			if (ss.type == 0) {
				words += ss.text;
			} else if (ss.type == 1) {
				continue;
			} else if (ss.type == 2) {
				int idIndex = ss.text.IndexOf('{');
				int idEndIndex = ss.text.IndexOf('}');
				// Sections without both braces add nothing to the text.
				if (idIndex != -1 && idEndIndex != -1) {
					string tempName = ss.text.Substring(0, idIndex);
					words += tempName;
					long lidTemp = System.Convert.ToInt64(ss.text.Substring(idIndex+1, idEndIndex - idIndex -1));
					linktype = ss.type;
					id = lidTemp;
					fname = tempName;
				} else {
					continue;
				}
			} else if (ss.type == 3) {
				int idIndex = ss.text.IndexOf('{');
				int idEndIndex = ss.text.IndexOf('}');
				if (idIndex != -1 && idEndIndex != -1) {
					string tempName = ss.text.Substring(0, idIndex);
					words += "[FFFF00]" + tempName + "[-]";
				} else {
					continue;
				}
			}
		}
		
		return words;
	}
	
	/// <summary>
	/// One marker-delimited piece of text together with the type of its marker.
	/// </summary>
	private class Section {
		public int type;
		public string text;
	}
	#endregion
}
