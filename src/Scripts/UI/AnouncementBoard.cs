/*
 * Registers the board with AnouncementBoardManager on Awake and adds that manager to GameUI's
 * list.
 */
using UnityEngine;

public class AnouncementBoard : MonoBehaviour
{
	public Transform m_OK;
	
	public Transform m_Text;
	
	private void Awake()
	{
		AnouncementBoardManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(AnouncementBoardManager.Get());
	}
}
