/*
 * Keeps one hell-trial ranking row for a scene type, with its cloned cell and reward button. Data
 * comes from the constructor or SetData. SetObj then builds the cell on first use and fills the
 * labels. When the row's name equals the local player's name, it registers the row in
 * HellHonourManager.m_MePlayerData and shows the reward button, enabled only when the manager's
 * in-ranking and can-get-reward flags for that scene type are both set. Nothing happens while the
 * manager's board is null. Destroy removes the cell so the next SetObj rebuilds it.
 */
using UnityEngine;


public class HellHonourData{
	
	
	
	private string 		m_PlayerName;  		// 玩家名
	private int			m_PlayerPassNum;	// 通过关数
	private int			m_PlayerPassTime;	// 通过所用时间
	
	public int  		m_PlayerIndex;    	// 排行榜上玩家编号
	
	public HellHonourSceneType m_SceneType;		// 地狱场景类型
	
	private GameObject 	m_CellObj;			// 显示对象
	
	private UILabel		m_PlayerNameLabel;
	private UILabel 	m_PlayerPassNumLabel;
	private UILabel 	m_PlayerPassTimeLabel;
	private UILabel 	m_PlayerIndexLabel;
	
	private UIMyButtonMessage m_GetRewardButMsg;	// 领取奖励按钮
	private	UISprite	m_CellBg;			// 排行榜背景背景
	private UISprite 	m_GetRewardButtonSprite;	// 领取奖励按钮背景
	private UISprite	m_GetRewardButtonSpriteText;	// 领取奖励文字
	private GameObject	m_GetRewardButtonObj;	// 领取奖励按钮
	
	private BoxCollider  m_GetRewardButtonBoxCollider;	// 领取奖励按钮Collider
	
	public HellHonourData() {

	}
	
	public HellHonourData(string PlayerName, int PlayerPassNum, int PlayerPassTime, int PlayerIndex, HellHonourSceneType SceneType) {
		
		m_PlayerName = PlayerName;
		m_PlayerPassNum = PlayerPassNum;
		m_PlayerPassTime = PlayerPassTime;
		m_PlayerIndex = PlayerIndex;
		m_SceneType = SceneType;
	}
	
	
	private void InitCellObj(){
		m_CellObj = (GameObject)GameObject.Instantiate(HellHonourManager.Get().m_Broad.m_HellHonourCellPrefab);
		// Scene type picks the layer parent, and that parent is also made the drag target so
		// dragging a cell moves the whole layer.
		if(m_SceneType == HellHonourSceneType.SceneFirst) {
			m_CellObj.transform.parent = HellHonourManager.Get().m_OneLayerParent;
			m_CellObj.GetComponent<UIDragObject>().target = HellHonourManager.Get().m_OneLayerParent;
		}
		else {
			m_CellObj.transform.parent = HellHonourManager.Get().m_SecondLayerParent;
			m_CellObj.GetComponent<UIDragObject>().target = HellHonourManager.Get().m_SecondLayerParent;
		}
		m_CellObj.transform.localScale = Vector3.one;
		m_CellObj.name = "Cell_" + m_PlayerIndex;
		
		m_PlayerNameLabel 	= GetChildComponent<UILabel>("PlayerName", m_CellObj.transform);
		m_PlayerPassNumLabel = GetChildComponent<UILabel>("PlayerPassNum", m_CellObj.transform);
		m_PlayerPassTimeLabel = GetChildComponent<UILabel>("PlayerPassTime", m_CellObj.transform);
		m_PlayerIndexLabel = GetChildComponent<UILabel>("PlayerIndex", m_CellObj.transform);
		
		m_GetRewardButMsg = GetChildComponent<UIMyButtonMessage>("RewardButton", m_CellObj.transform);
		m_CellBg	= GetChildComponent<UISprite>("PublicBg4", m_CellObj.transform);
		
		m_GetRewardButtonSprite = GetChildComponent<UISprite>("RewardButton/Background", m_CellObj.transform);
		m_GetRewardButtonSpriteText = GetChildComponent<UISprite>("RewardButton/Text", m_CellObj.transform);
		// Unlike the GetChildComponent lookups, this throws NullReferenceException if the prefab
		// has no "RewardButton" child.
		m_GetRewardButtonObj = m_CellObj.transform.FindChild("RewardButton").gameObject;
		
		m_GetRewardButtonBoxCollider = GetChildComponent<BoxCollider>("RewardButton", m_CellObj.transform);
	}
	
	/// <summary>
	/// Copies name, pass count, time and index but not m_SceneType, so the row keeps its own scene
	/// type and cell parent.
	/// </summary>
	public void SetData(HellHonourData temp) {
	
		m_PlayerName = temp.m_PlayerName;
		m_PlayerPassNum = temp.m_PlayerPassNum;
		m_PlayerPassTime = temp.m_PlayerPassTime;
		m_PlayerIndex = temp.m_PlayerIndex;
	}
	
	public void SetObj() {
		
		if(HellHonourManager.Get().m_Broad != null) {
			
			if(m_CellObj == null) {
				InitCellObj();
			}
			
			// Rows stack 50 units apart with no paging; index 3 sits 150 below the prefab.
			m_CellObj.transform.localPosition = HellHonourManager.Get().m_Broad.m_HellHonourCellPrefab.transform.localPosition + new Vector3(0, -50 * m_PlayerIndex, 0);

			m_PlayerNameLabel.text = m_PlayerName;
			m_PlayerPassNumLabel.text = m_PlayerPassNum.ToString();
			// A pass time of zero or less shows a placeholder; otherwise the value is multiplied
			// by 1000 before BufferBroad formats it.
			if(m_PlayerPassTime > 0) {
				m_PlayerPassTimeLabel.text = BufferBroad.Get().TimeFormat(m_PlayerPassTime * 1000);
			}
			else {
				m_PlayerPassTimeLabel.text = "--:--:--";
			}
			
			// The button carries the row index as its parameter.
			m_GetRewardButMsg.iPara = m_PlayerIndex;
			
			// Index 0 is shown as rank 1 through format text 10409.
			m_PlayerIndexLabel.text = string.Format(GameUI.Get().GetDicText(10409), m_PlayerIndex + 1);
			
			// The local player is matched by name, not guid.
			if(m_PlayerName == GameMain.m_sGameMain.m_Me.GetName()) {
				// Each scene type slot holds the last local-player row drawn for it.
				HellHonourManager.Get().m_MePlayerData[((int)m_SceneType)] = this;
				m_CellBg.enabled = true;
				m_GetRewardButtonObj.SetActiveRecursively(true);
				// When the player isn't in the ranking for this scene type, text 10249 replaces
				// the rank label.
				if(!HellHonourManager.Get().m_IsInHonour[(int)m_SceneType]) {
					m_PlayerIndexLabel.text = GameUI.Get().GetDicText(10249);
				}
				if(HellHonourManager.Get().m_IsInHonour[(int)m_SceneType] && HellHonourManager.Get().m_IsCanGetReward[(int)m_SceneType]) {
					SetRewardButtonState(true);
				}
				else {
					SetRewardButtonState(false);
				}
			
			}
			else {
				m_GetRewardButtonObj.SetActiveRecursively(false);
				m_CellBg.enabled = false;
			}
		
			// Yellow for the local player's row, white otherwise, so a reused cell loses an old
			// highlight.
			UILabel[] labels = m_CellObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in labels) {
				if(m_PlayerName == GameMain.m_sGameMain.m_Me.GetName()) {
					label.color = Color.yellow;
				}
				else {
					label.color = Color.white;
				}
			}

		}
	}
	
	public T GetChildComponent<T> (string PathStr, Transform parent) where T: Component  {
		if (parent.FindChild (PathStr) == null) {
			return null;
		}
		return parent.FindChild (PathStr).GetComponent<T> ();
	}
	
	public void Destroy() {
		if(m_CellObj != null){
			MonoBehaviour.DestroyImmediate(m_CellObj);
			m_CellObj = null;
		}	
	}
	
	/// <summary>
	/// Does nothing if the button background wasn't found. Otherwise it assumes the text sprite and
	/// collider exist, tints all to white or gray, and enables the collider only when active.
	/// </summary>
	public void SetRewardButtonState(bool active) {
		
		if(m_GetRewardButtonSprite != null) {
			if(active) {
				m_GetRewardButtonSprite.color = Color.white;
				m_GetRewardButtonSpriteText.color = Color.white;
				m_GetRewardButtonBoxCollider.enabled = true;
			}
			else {
				m_GetRewardButtonSprite.color = Color.gray;
				m_GetRewardButtonSpriteText.color = Color.gray;
				m_GetRewardButtonBoxCollider.enabled = false;
			}
		}
	}
}
