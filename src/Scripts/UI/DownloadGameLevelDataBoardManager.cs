/*
 * Manages the level-data download prompt. Show registers the prompt's priority, loads the board
 * asset once with initBoard as the load callback, and toggles the board. initBoard styles the
 * board, caches its labels and wires the download button to startDownload and the close button to
 * close. startDownload hides the prompt and calls ResourceUpdateBoardManager.Lanch2(false).
 */
using System;
using UnityEngine;

public class DownloadGameLevelDataBoardManager: UIBase {	
	public DownloadGameLevelDataBoard m_Board;
	
	public enum EShowType {
		StartGame,
		InGame,
	}
	
	private static DownloadGameLevelDataBoardManager m_Instance;
	public DownloadGameLevelDataBoardManager.EShowType showType;
	
	UILabel contentLabel;
	UILabel wifiTipLabel;
	
	public static DownloadGameLevelDataBoardManager Get() {
		if( m_Instance == null ) {
			m_Instance = new DownloadGameLevelDataBoardManager();
			m_Instance.Init();
		}
		
		return m_Instance;
	}
	
	public override void Init() {
		m_Name = "DownloadGameLevelDataBoardManager";
		m_SrcName = "DownloadGameLevelDataBoard";
		
		new PriorityUI(this,PriorityType.PRIOR_DOWNLOAD , WeightType.WEIGHT_ONE , true) ;
	}
	
	public override void Show( bool isShow ) {
		PrioritySet(isShow) ;
		if( !m_is_SendLoad ) {			
			m_is_SendLoad = true;
			// initBoard receives isShow after the asset loads and assigns wifiTipLabel, which
			// setByShowType needs, so the branch below depends on it having run.
			EUI.Get().Load(m_SrcName , initBoard , isShow);
        }
		
		if (m_Board != null) {
			m_Board.gameObject.SetActiveRecursively( isShow );
			if (isShow) {
				setByShowType();
			}
		}
	}
	
	public void setType(DownloadGameLevelDataBoardManager.EShowType type) {
		showType = type;
	}
	
	void setByShowType() {
        wifiTipLabel.text = GameUI.Get().GetDicText(10402);
        wifiTipLabel.SetLabelSize(22);
    }
	
	void initBoard(bool isShow) {
		UISprite[] allSprites = m_Board.transform.FindChild("Common").GetComponentsInChildren<UISprite>();
		foreach (var one in allSprites) {
            one.atlas = GameUI.Get().m_PubBGAtlas;
			// Sprites whose name contains "bg" are tinted by depth: depth 0 gets m_BGColor1, and
			// any other depth gets m_BGColor2.
			if (one.name.Contains("bg")) {
				if (one.depth == 0) {
					one.color = GameUI.Get().m_BGColor1;
				} else {
					one.color = GameUI.Get().m_BGColor2;	
				}
			}
		}
		m_Board.gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		contentLabel = m_Board.contentLabel.GetComponent<UILabel>();
		wifiTipLabel = m_Board.wifiTipLabel.GetComponent<UILabel>();
		
		// Handlers are added with +=, and initBoard runs only from the one-time load, so each
		// button gets a single subscription.
		m_Board.downloadLevelButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += startDownload;
		m_Board.close.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += close;
		
		setByShowType();
	}
	
	void startGame() {
		Show(false);
		GameMain.m_sGameMain.Init();
		GameInitManager.Get().Load();
	}
	
	void startDownload() {
		Show(false);
		ResourceUpdateBoardManager.Get().Lanch2(false);
	}
	
	void startDownloadTotal() {
		Show(false);
		ResourceUpdateBoardManager.Get().Lanch2(true);
	}
	
	void close() {
		Show(false);
	}
}
