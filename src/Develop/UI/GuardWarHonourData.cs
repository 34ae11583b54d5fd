/*
 * Keeps one guard-war ranking row and its on-screen cell. SetData fills rank index, guid, name and
 * score, either from values or from another entry, without touching the cell. SetObj and
 * SetMyselfObj do nothing unless GuardWarManager's board exists. On first use they clone the
 * manager's cell prefab through InitCellObj, then write the labels and colours. SetObj lays rows
 * out in groups of five, while SetMyselfObj places a single fixed cell for the local player.
 * Destroy removes the cell so a later call builds a fresh one.
 */
using UnityEngine;


public class GuardWarHonourData{
	
	public int  							m_PlayerIndex  = 0;  			// 排行榜上玩家编号    
	public long 							m_PlayerGuid  = 0;    			// 排行榜上玩家guid
	
	private string 							m_PlayerName;   				// 玩家名
	private long							m_PlayerIntegral  = 0;    		// 玩家积分
	
	private UILabel 						m_HonourIndexLabel;
	private UILabel 						m_PlayerNameLabel;    			
	private UILabel 						m_PlayerIntegralLabel;
	
	public GameObject  						m_CellObj;						// 显示对象
	
	public GuardWarHonourData() {

	}
	
	public void SetData(int PlayerIndex, long PlayerGuid, string PlayerName, long PlayerIntegral) {
		
		m_PlayerIndex = PlayerIndex;
		m_PlayerGuid  = PlayerGuid;
		m_PlayerName = PlayerName;
		m_PlayerIntegral = PlayerIntegral;
	}
	
	public void SetData(GuardWarHonourData tempData) {
		
		// Copies only the four data fields; the cell and label references of this object are kept.
		m_PlayerIndex = tempData.m_PlayerIndex;
		m_PlayerGuid  = tempData.m_PlayerGuid;
		m_PlayerName = tempData.m_PlayerName;
		m_PlayerIntegral = tempData.m_PlayerIntegral;
	}
		
	public void SetObj() {
		
		// Without a board nothing is created or updated.
		if(GuardWarManager.Get().m_Broad != null) {
			
			if(m_CellObj == null) {
				InitCellObj(false);
			}
			int CellHeight = 48;
			
			// Rows repeat every five indices, 48 units apart. Index 7 gives 7 % 5 = 2, an offset
			// of -96 from the prefab.
			m_CellObj.transform.localPosition = GuardWarManager.Get().m_HonourCellPrfab.transform.localPosition + new Vector3(0, -(m_PlayerIndex % 5) * CellHeight, 0);
			
			m_PlayerNameLabel.text = m_PlayerName;
			// Stored indices are 0-based, so index 0 displays as 1.
			m_HonourIndexLabel.text = (m_PlayerIndex + 1).ToString();
			m_PlayerIntegralLabel.text = m_PlayerIntegral.ToString();
			// The local player's row is matched by guid and coloured yellow; every other row is
			// reset to white, which matters when a cell is reused.
			if(m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID()) {
				UILabel[] labels = m_CellObj.GetComponentsInChildren<UILabel>();
				foreach(UILabel label in labels) {
					label.color = Color.yellow;
				}
			}
			else {
				UILabel[] labels = m_CellObj.GetComponentsInChildren<UILabel>();
				foreach(UILabel label in labels) {
					label.color = Color.white;
				}
			}

		}
		
	}
	
	public void SetMyselfObj() {
		
		if(GuardWarManager.Get().m_Broad != null) {
				
			
			if(m_CellObj == null) {
				InitCellObj(true);
			}
			// The local-player cell sits at a fixed position rather than one based on its index.
			m_CellObj.transform.localPosition = new Vector3(38.3f, - 196, 0);
			
			// Removes the drag component copied from the prefab, so this cell doesn't respond to
			// drag.
			if(m_CellObj.GetComponent<UIDragObject>() != null) {
				GameObject.Destroy(m_CellObj.GetComponent<UIDragObject>());
			}
			
			m_PlayerNameLabel.text = GameMain.m_sGameMain.m_Me.GetName();
			
			// An index of 0 shows dictionary text 10249. Any other index is shown as stored,
			// without the +1 used in SetObj.
			if(m_PlayerIndex == 0) {
				m_HonourIndexLabel.text = GameUI.Get().GetDicText(10249);
			}
			else {
				m_HonourIndexLabel.text = m_PlayerIndex.ToString();
			}
			
			m_PlayerIntegralLabel.text = m_PlayerIntegral.ToString();
			
			UILabel[] labels = m_CellObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in labels) {
				label.color = Color.yellow;
			}

		}
	}
	
	private void InitCellObj(bool isMyselfData = false){
		m_CellObj = (GameObject)GameObject.Instantiate(GuardWarManager.Get().m_HonourCellPrfab);
		if(isMyselfData){
			// The local-player cell is parented three levels above the prefab, outside the
			// prefab's own parent used for normal rows.
			m_CellObj.transform.parent = GuardWarManager.Get().m_HonourCellPrfab.transform.parent.parent.parent;
		}else{
			m_CellObj.transform.parent = GuardWarManager.Get().m_HonourCellPrfab.transform.parent;
		}	
		
		m_CellObj.transform.localScale = Vector3.one;
		m_CellObj.name = "Cell_" + m_PlayerIndex;
		
		m_PlayerNameLabel = GetChildComponent<UILabel> ("PlayerName", m_CellObj.transform);
		m_HonourIndexLabel = GetChildComponent<UILabel> ("PlayerIndex", m_CellObj.transform);
		m_PlayerIntegralLabel = GetChildComponent<UILabel> ("PlayerIntegral", m_CellObj.transform);
	}
	
	/// <summary>
	/// Returns null when the path isn't found; otherwise returns GetComponent&lt;T&gt; on the found
	/// child, which may itself be null.
	/// </summary>
	public T GetChildComponent<T> (string PathStr, Transform parent) where T: Component  {
		if (parent.FindChild (PathStr) == null) {
			return null;
		}
		return parent.FindChild (PathStr).GetComponent<T> ();
	}
	
	public void Destroy() {
		// Clearing the reference lets the next SetObj or SetMyselfObj call build a new cell.
		if(m_CellObj != null){
			MonoBehaviour.DestroyImmediate(m_CellObj);
			m_CellObj = null;
		}	
	}
}
