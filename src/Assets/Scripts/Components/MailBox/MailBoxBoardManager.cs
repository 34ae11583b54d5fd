/*
 * Pages the player's mail list into a fixed pool of seven reused rows, shows the chosen mail in a
 * detail pane, and sends read, delete and fetch-attachment requests. The board loads on the first
 * Show, and initBoard, the load callback, caches widgets, builds the row pool and hooks up buttons
 * before the first refresh. Across calls it keeps the page numbers, the selected row and the mail
 * waiting for delete confirmation. Local list changes arrive through deleteMailByID and
 * getMailFilesByID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MailBoxBoardManager : UIBase
{
	public MailBoxBoard	m_Board;
	
	private static MailBoxBoardManager	m_Instance;

	const int itemCountPerPage = 7;
	/// <summary>
	/// Starts true so the first Show(true) after loading fills the list.
	/// </summary>
	bool needUpdate = true;
	int currPage = 1;
	int totalPage = 1;
	int itemCountCurrPage = 0;
	
	/// <summary>
	/// Each row's transform is named after its slot index, and delete and click parse that index
	/// back.
	/// </summary>
	MailListItem[] mailListItem = new MailListItem[itemCountPerPage];

	MailItem toDeleteItem = null;
	/// <summary>
	/// Set by click; taken and getMailFilesByID read its mail.
	/// </summary>
	MailListItem selectedItem = null;

	UILabel senderLabel            = null;
	UILabel subjectLabel           = null;
	UILabel contentLabel           = null;
	UILabel expLabel               = null;
	UILabel goldenLabel            = null;
	UILabel curByTotalPage         = null;

	bool isShowed = false;

	ConfirmPanel confirmPanel      = null;
	ItemBox[]    itemBoxes;
	
	public MailBoxBoardManager()
	{}
	
	public static MailBoxBoardManager Get()
	{
		if (m_Instance == null)
		{
			m_Instance = new MailBoxBoardManager();
			m_Instance.Init();
		}
		
		return m_Instance;
	}
	
	public override void Init()
	{
		m_Name = "MailBoxBoardManager";
		m_SrcName = "MailBoxBoard";

		new PriorityUI(this, PriorityType.PRIOR_MAIL, WeightType.WEIGHT_ONE, true);
	}
	
	public override void Show(bool isShow)
	{
		PrioritySet(isShow);

		// Only the first call starts loading; initBoard calls Show again with the same flag once
		// the widgets are cached.
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName, initBoard, isShow);
		}

		if (m_Board != null)
		{
			m_Board.gameObject.active = isShow;
			m_Board.showableBoard.gameObject.SetActiveRecursively(isShow);
			if (isShow) {
				isShowed = isShow;
				if (needUpdate)
				{
					refreshList();
					needUpdate = false;
				} 
			}
			isShowed = isShow;
		}
	}

	/// <summary>
	/// Breaking right after Remove stops the foreach before it steps over the changed list.
	/// NeedUpdate refreshes now if the board is shown, or else on the next show.
	/// </summary>
	public void deleteMailByID(long id) {
		foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList) {
			if (item.id == id) {
				GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Remove(item);
				NeedUpdate = true;
				break;
			}
		}
		toDeleteItem = null;
		setMailNotice();
		
	}
	/// <summary>
	/// The selected row holds the same MailItem reference as the list. Clearing the matching mail's
	/// attachments therefore greys the take button when that mail is the one shown.
	/// </summary>
	public void getMailFilesByID(long id) {
		foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList) {
			if (item.id == id) {
				item.Clear();
				fillDetail(selectedItem.mailItem);
				break;
			}
		}
	}
	/// <summary>
	/// When visible, the setter clears the detail pane, refills the list and resets the flag at
	/// once; when hidden, it waits for Show(true).
	/// </summary>
	public bool NeedUpdate
	{
		get { return needUpdate;  }
		set { needUpdate = value; 
			if (isShowed && needUpdate) { 
				clearDetail();
				refreshList();
				needUpdate = false;
			}}
	}

	/// <summary>
	/// Counts unread mail over the whole list, not just the current page.
	/// </summary>
	public static void setMailNotice() {
		int mailCount = 0;
		foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList) {
			if (!item.Readed) 
				mailCount++;
		}

		MainManager.Get().SetEmailNotice(mailCount);
	}
	
	#region components
	
	/// <summary>
	/// Needs m_Board assigned. Button callbacks are added with +=, so running this twice on one
	/// board would fire each handler twice.
	/// </summary>
	private void initBoard(bool isShow)
	{
		senderLabel            = m_Board.sender.GetComponent<UILabel>();
		subjectLabel           = m_Board.subject.GetComponent<UILabel>();
		contentLabel           = m_Board.content.GetComponent<UILabel>();
		expLabel               = m_Board.exp.GetComponent<UILabel>();
		goldenLabel            = m_Board.golden.GetComponent<UILabel>();
		curByTotalPage         = m_Board.curByTotalPage.GetComponent<UILabel>();
		confirmPanel           = new ConfirmPanel(m_Board.confirmPanel);
		itemBoxes              = new ItemBox[m_Board.detailItems.Length];
		for (int i = 0; i < itemBoxes.Length; i++) {
			itemBoxes[i]           = new ItemBox(m_Board.detailItems[i]);
		}
		m_Board.gameObject.BroadcastMessage( "SetLabel" , GameUI.Get().m_MyFont , SendMessageOptions.DontRequireReceiver );
		for (int i = 0; i < m_Board.commons.Length; i++) {
			UISlicedSprite[] spriteToBeSetted = m_Board.commons[i].GetComponentsInChildren<UISlicedSprite>();
			foreach (UISlicedSprite spt in spriteToBeSetted) {
				spt.atlas = GameUI.Get().m_PubBGAtlas;
				// Only sprites named with "bg" are recoloured: depth 0 gets the first background
				// colour and all others the second.
				if (spt.name.Contains("bg")) {
					if (spt.depth == 0) {
						spt.color = GameUI.Get().m_BGColor1;
					}
					else {
						spt.color = GameUI.Get().m_BGColor2;
					}
				}
			}
		}
	
		// Rows sit 70 units apart downward; slot 3, for example, is at y = -210.
		for (int i = 0; i < itemCountPerPage; i++) {
			MailListItem item = createMailListItem(i.ToString());
			item.transform.localPosition = new Vector3(0, -70 * i, 0);
			mailListItem[i] = item;
		}
		clear();
		// Show turns the board and its showable part back on but not the confirm panel, which
		// stays hidden until a delete needs it.
		m_Board.gameObject.SetActiveRecursively(false);
		Show(isShow);
		m_Board.closeButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += close;
		m_Board.nextButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += nextPage;
		m_Board.prevButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += prevPage;
		m_Board.takenButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += taken;
		confirmPanel.OKMsg.m_OnClickCallBack     += OK;
		confirmPanel.CancelMsg.m_OnClickCallBack += Cancel;
		refreshList();
	}

	void OK() {
		_delete();
		confirmPanel.Show(false);
	}

	void Cancel() {
		confirmPanel.Show(false);
	}

	/// <summary>
	/// Example: 15 mails give totalPage = (15 - 1) / 7 + 1 = 3, and page 3 runs only i = 14, into
	/// slot 0. An empty list still gives one page, since -1 / 7 truncates to 0, and the clamp keeps
	/// currPage valid after deletions shrink the list.
	/// </summary>
	void refreshList()
	{
		// fill list
		int itemCount = GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Count;
		totalPage = (itemCount - 1) / itemCountPerPage + 1;
		currPage = Mathf.Clamp(currPage, 1, totalPage);
		itemCountCurrPage = 0;
		for (int i = (currPage- 1) * itemCountPerPage; i < currPage * itemCountPerPage && i < itemCount; i++) {
			mailListItem[i - (currPage- 1) * itemCountPerPage].setValue(GameMain.m_sGameMain.m_Me.m_Data.m_MailList[i]);
			itemCountCurrPage++;
		}
		// Unused rows are deactivated and moved off the anchor to the board root.
		for (int i = 0; i < itemCountPerPage; i++) {
			if (i < itemCountCurrPage) {
				
				mailListItem[i].active = true;
				mailListItem[i].transform.parent = m_Board.listItemAnchor;
			}
			else
			{
				mailListItem[i].active = false;
				mailListItem[i].transform.parent = m_Board.gameObject.transform;
			}
		}

		//refresh prevPage nextPage buttons
		curByTotalPage.text = currPage + "/" + totalPage;
		if (currPage == 1) {
			setButtonActive(m_Board.prevButton, false);
		} else {
			setButtonActive(m_Board.prevButton, true);
		}
		if (currPage == totalPage) {
			setButtonActive(m_Board.nextButton, false);
		} else {
			setButtonActive(m_Board.nextButton, true);
		}
		setMailNotice();
	}

	/// <summary>
	/// Each attachment goes into the slot with its own index, so ItemCount must not exceed
	/// itemBoxes.Length.
	/// </summary>
	void fillDetail(MailItem item) {
		senderLabel.text   = item.Sender;
		subjectLabel.text  = item.Subject;
		contentLabel.text  = item.Content;
		expLabel.text      = item.Exp.ToString();
		goldenLabel.text   = item.Golden.ToString();
		clearItemBox();
		for (int i = 0; i < item.ItemCount; i++) {
			itemBoxes[i].addItem(item[i].first, item[i].second);
		}
		if (item.ItemCount == 0) {
			setButtonActive(m_Board.takenButton, false);
		} else {
			setButtonActive(m_Board.takenButton, true);
		}
	}


	/// <summary>
	/// Child sprites and labels, inactive ones included, are tinted white or a uniform grey. A
	/// button without a collider only changes colour.
	/// </summary>
	public static void setButtonActive(Transform button, bool active) {
		if (button.collider != null) {
			button.collider.enabled = active;
		}
		UISprite[] sprites = button.GetComponentsInChildren<UISprite>(true);
		foreach (UISprite s in sprites) {
			if (active) {
				s.color = Color.white;
			} else {
				s.color = new Color(0.47843137f, 0.47843137f, 0.47843137f);
			}
		}
		UILabel[] labels = button.GetComponentsInChildren<UILabel>(true);
		foreach (UILabel l in labels) {
			if (active) {
				l.color = Color.white;
			} else {
				l.color = new Color(0.47843137f, 0.47843137f, 0.47843137f);
			}
		}
	}

	void clearDetail() {
		senderLabel.text   = string.Empty;
		subjectLabel.text  = string.Empty;
		contentLabel.text  = string.Empty;
		expLabel.text      = string.Empty;
		goldenLabel.text   = string.Empty;
		clearItemBox();
	}

	void clearItemBox() {
		foreach (ItemBox item in itemBoxes) {
			item.reset();
		}
	}

	MailListItem createMailListItem(string name) {
		MailListItem mailListItem = new MailListItem(m_Board.listItem);
		mailListItem.parent             = m_Board.listItemAnchor;
		mailListItem.transform.localPosition = Vector3.zero;
		mailListItem.transform.localScale    = Vector3.one;
		mailListItem.reset();
		mailListItem.setName(name);
		mailListItem.DeleteMsg.m_OnClickCallBackWithSender += delete;
		mailListItem.ClickMsg.m_OnClickCallBackWithSender += click;
		return mailListItem;
	}

	void close() {
		this.Show(false);
	}
	void nextPage() {
		if (currPage < totalPage) {
			currPage++;
			refreshList();
		}
	}
	void prevPage() {
		if (currPage > 1) {
			currPage--;
			refreshList();
		}
	}
	/// <summary>
	/// Sends the request only; the attachments are cleared later through getMailFilesByID.
	/// </summary>
	void taken() {
		if (selectedItem != null) {
			SendNM_GET_MAIL_FIlES sendFetch = new SendNM_GET_MAIL_FIlES();
			sendFetch.id = selectedItem.mailItem.id;
			sendFetch.Send();
		}
	}
	/// <summary>
	/// The sender is the row's delete button, whose parent is the row named by slot index. Unread
	/// mail, or mail with attachments, needs confirmation, each case with its own warning text.
	/// </summary>
	void delete(GameObject sender) {
		int index = int.Parse(sender.transform.parent.name);
		toDeleteItem = mailListItem[index].mailItem;
		if (!toDeleteItem.Readed) {
			confirmPanel.WarningLabel.text = GameUI.Get().GetDicText(28004);
			confirmPanel.Show(true);
			return;
		}else if (toDeleteItem.ItemCount > 0) {
			confirmPanel.WarningLabel.text = GameUI.Get().GetDicText(28010);
			confirmPanel.Show(true);
			return;
		}
		_delete();
	}
	/// <summary>
	/// Local removal happens in deleteMailByID, which resets toDeleteItem, so a later OK sends
	/// nothing.
	/// </summary>
	void _delete() {
		if (toDeleteItem == null) {
			return;
		}
		SeReNM_DELETE_MAIL deleteReq = new SeReNM_DELETE_MAIL();
		deleteReq.id = toDeleteItem.id;
		deleteReq.Send();
	}
	/// <summary>
	/// Marks the mail read locally and on the row before sending the read request, then recounts
	/// unread mail.
	/// </summary>
	void click(GameObject sender) {
		int index = int.Parse(sender.transform.parent.name);
		selectedItem = mailListItem[index];
		fillDetail(mailListItem[index].mailItem);
		getMailItemByID(mailListItem[index].mailItem.id).Readed = true;
		mailListItem[index].setReaded(true);
		SendNM_READ_MAIL readReq = new SendNM_READ_MAIL();
		readReq.id = mailListItem[index].mailItem.id;
		readReq.Send();
		setMailNotice();
	}

	MailItem getMailItemByID(long id) {
		foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList) {
			if (item.id == id) {
				return item;
			}
		}
		return null;
	}

	void clear() {
		clearDetail();
		curByTotalPage.text = "1/1";
		clearItemBox();
		setButtonActive(m_Board.takenButton, false);
	}

	#endregion
}
