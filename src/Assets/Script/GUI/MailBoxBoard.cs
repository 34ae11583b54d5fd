/*
 * Holds inspector references to the mail box panel's fields, buttons and lists; Awake registers it
 * as MailBoxBoardManager's board and adds that manager to GameUI's game list.
 */
using UnityEngine;

public class MailBoxBoard : MonoBehaviour {
	
	public Transform sender;
	public Transform subject;
	public Transform content; 
	
	public Transform exp;
	public Transform golden;
	
	public Transform curByTotalPage;
	
	public Transform prevButton;
	public Transform nextButton;
	public Transform closeButton;
	public Transform takenButton;
	
	public Transform showableBoard;
	public Transform[] commons;
	
	public Transform listItem;
	public Transform listItemAnchor;
	
	public Transform confirmPanel;
	
	public Transform[] detailItems;
	
	void Awake() {
		MailBoxBoardManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(MailBoxBoardManager.Get());
	}
}
