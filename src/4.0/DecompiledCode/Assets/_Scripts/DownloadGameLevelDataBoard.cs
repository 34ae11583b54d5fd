/*
 * Holds a download board's button and label transforms and, on Awake, registers the board with its
 * manager.
 */
using UnityEngine;

public class DownloadGameLevelDataBoard : MonoBehaviour {
	public  Transform startGameButton;
	public  Transform downloadLevelButton;
    public Transform downloadTotalButton;
	public  Transform contentLabel;
	public  Transform wifiTipLabel;
	public  Transform close;
	// Use this for initialization
	void Awake () {
		DownloadGameLevelDataBoardManager.Get().m_Board = this;
	}
}
