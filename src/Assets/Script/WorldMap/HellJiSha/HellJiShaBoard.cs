/*
 * Shows two hell-event panels: the pass counts ("ChuangGuanInfo") and the kill details ("JiSha").
 * Awake registers the board with HellJiShaManager, takes the manager's m_data and finds the
 * children. Both Show methods toggle their panel and, when showing, call SetData. SetData reads
 * the total count from "globalconf", writes it into m_data and formats the labels from it.
 */
using UnityEngine;
using System; 

public class HellJiShaBoard : MonoBehaviour 
{

	//描述相关
	private GameObject m_goJiShaTishi;
	private GameObject m_goChuangGuanInfo;
	
	private UILabel m_lblCurBossCnt;
	private UILabel m_lblBossName;
	private UILabel m_lblExp;
	private UILabel m_lblTime;
	
	private UILabel m_lblCurGuanCnt;
	private UILabel m_lblShengYuGuanCnt;
	
	/// <summary>
	/// Taken from HellJiShaManager in Awake; SetData overwrites both totals on it before every
	/// refresh.
	/// </summary>
	private HellData m_data;
	
	private Table m_GlobalTable;
	private UIPanel m_JiShaPanel;

	//验证背景色
	public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();

	void Awake () 
	{
		HellJiShaManager.Get().m_Broad = this;
		m_data = HellJiShaManager.Get().m_data;
		
		GameUI.Get().m_GameList.Add(HellJiShaManager.Get());
		InitValue();
		m_GlobalTable = TableManager.Get ().GetTableFrom ("globalconf");
		
	}
	
	// Use this for initialization
	void Start () 
	{
		m_goJiShaTishi.BroadcastMessage ("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		m_goJiShaTishi.BroadcastMessage ("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

		//验证背景色
		foreach (UISprite sprite in m_PubList) 
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
		}
		// Indexes 0 to 2 are used directly, so m_PubList needs at least three sprites: the first
		// gets m_BGColor1, the next two m_BGColor2.
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		m_PubList[1].color = GameUI.Get().m_BGColor2;
		m_PubList[2].color = GameUI.Get().m_BGColor2;

		m_goChuangGuanInfo.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void Reset()
	{
	}

	//初始化
	void InitValue()
	{
		m_goJiShaTishi = transform.FindChild ("JiSha").gameObject;
		m_goChuangGuanInfo = transform.FindChild ("ChuangGuanInfo").gameObject;
		m_JiShaPanel = m_goJiShaTishi.GetComponent<UIPanel>();
		
		m_lblCurBossCnt = transform.FindChild ("JiSha/Label(cnt)").GetComponent<UILabel>();
		m_lblBossName = transform.FindChild ("JiSha/Label(name)").GetComponent<UILabel>();
		m_lblExp = transform.FindChild ("JiSha/Label(exp)").GetComponent<UILabel>();
		m_lblTime = transform.FindChild ("JiSha/Label(yongshi)").GetComponent<UILabel>();
		
		m_lblCurGuanCnt = transform.FindChild ("ChuangGuanInfo/Label(chuangguo)").GetComponent<UILabel>();
		m_lblShengYuGuanCnt = transform.FindChild ("ChuangGuanInfo/Label(shengyu)").GetComponent<UILabel>();
		
	}

	//进入地府显示创过数目
	public void ShowChuangGuanInfo(bool IsShow)
	{
		// Visibility is toggled even when hiding, but the labels are only refreshed when showing.
		if(m_goChuangGuanInfo != null)
		{
			m_goChuangGuanInfo.SetActiveRecursively (IsShow);
		
			if(IsShow)
			{
				SetData();
			}
		}
	}

	//通过传送点提示击杀信息
	public void ShowJiShaTiShi(bool IsShow)
	{
		if(m_goJiShaTishi != null)
		{
			if(IsShow)
			{
				//解决第一次切换过来UI不显示的bug,因为第一次切换过来时仍然是active=false
				gameObject.active = true;
				// When showing, the scale is reset to one and the panel re-enabled, undoing the
				// hide path below.
				m_goJiShaTishi.SetActiveRecursively(false);
				m_goJiShaTishi.SetActiveRecursively(true);
				m_goJiShaTishi.transform.localScale = Vector3.one;
				m_JiShaPanel.enabled = true;
				
				SetData();
			}
			else
			{
				// Hiding shrinks the panel to zero scale and disables its UIPanel rather than
				// deactivating the object.
				m_goJiShaTishi.transform.localScale = Vector3.zero;
				m_JiShaPanel.enabled = false;
			}
			
		}
	}

	void SetData()
	{
		//半年活动不同地图导致需杀不同数量
		if(GameMain.m_sGameMain.m_CurSceneID == 9008){
			// Scene ID 9008 reads "DiFu2GuanShu", every other scene "DiFuGuanShu"; the same value
			// becomes both the pass total and the boss total.
			m_data.m_iTotalGuanCnt = m_data.m_iTotalBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFu2GuanShu", "Value"));
		}else{
			m_data.m_iTotalGuanCnt = m_data.m_iTotalBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFuGuanShu", "Value"));
		}
		
		// E.g. a total of 10 with 3 bosses killed shows "3/10"; with m_iCurGuanCnt 3 the remaining
		// label below shows "7".
		m_lblCurBossCnt.text = m_data.m_iSkillBossCnt + "/" + m_data.m_iTotalBossCnt;
		m_lblBossName.text = m_data.m_sBossName;
		m_lblExp.text = m_data.m_iExp.ToString ();
		// m_iTime is multiplied by 1000 before TimeFormat, as the countdown on the signup board
		// does.
		m_lblTime.text = BufferBroad.Get().TimeFormat(m_data.m_iTime*1000);
		
		m_lblCurGuanCnt.text = m_data.m_iCurGuanCnt.ToString ();
		m_lblShengYuGuanCnt.text = (m_data.m_iTotalGuanCnt-m_data.m_iCurGuanCnt) + "";
	}
	
	//关闭提示
	void Close()
	{
		// Routed through the manager's ShowJiShaTiShi(false) instead of hiding the panel here
		// directly.
		HellJiShaManager.Get().ShowJiShaTiShi(false);
	}
}
