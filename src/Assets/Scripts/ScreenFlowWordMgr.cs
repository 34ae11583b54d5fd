/*
 * Keeps a pool of three floating tip labels and shows messages in them round-robin. Init builds
 * the panel and labels; each ScreenFlowWord adds itself to m_list in its own Start, so Add works
 * only after that. Add applies the style for the given index, starts the next label and records it
 * in m_SortList; Del removes finished labels and hides the panel when none are left. YuanBaoBuZu
 * shows a popup offering recharge.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenFlowWordMgr
{
	// Add(content, index) 的 index: m_FontScale/m_Position/m_FontTime 的下标
	public enum enumType
	{
		NORMAL = 0,
	}

	/// <summary>
	/// Size of the label pool and of the round-robin in Add.
	/// </summary>
	int m_iMaxCnt = 3;
	public List<ScreenFlowWord> m_list;
	/// <summary>
	/// Labels in the order they were started; finished ones are removed by Del.
	/// </summary>
	public List<ScreenFlowWord> m_SortList;
	int m_iCurIndex;
	Color m_Color = new Color (1, 1, 0, 0);
	Vector3 m_Vtemp = Vector3.zero;

 	/// <summary>
 	/// Field initializers call GameUI.Get(), so GameUI must be ready when Get first creates this
 	/// manager.
 	/// </summary>
 	public Vector3[] m_FontScale = { GameUI.Get().m_DefaultFontScale, GameUI.Get().m_DefaultFontScale, new Vector3(32, 32, 1), GameUI.Get().m_DefaultFontScale };
	public Vector3[] m_Position = new Vector3[] { new Vector3(0, 0.5f, -300), new Vector3(0, -140, -300), new Vector3(0, 0.5f, -300), new Vector3(0, 0.5f, -300) };
    public float[] m_FontTime = new float[] { 1, 1, 1, 1.5f };

	public static ScreenFlowWordMgr m_Mgr = null;
	
	private ScreenFlowWordMgr() 
	{
		m_list = new List<ScreenFlowWord>();
		m_SortList = new List<ScreenFlowWord>();
	}

	public static ScreenFlowWordMgr Get()
	{
		if (m_Mgr == null)
			m_Mgr = new ScreenFlowWordMgr();
		return m_Mgr;
	}

	public void Init()
	{
		// Without this anchor no panel or labels are made, and m_ScreenFlowWordObj stays null.
		GameObject root = GameObject.Find ("UIRoot/Camera/Anchor");
		if(root == null) return;

		GameObject goScreenFlowWord = new GameObject ();
		goScreenFlowWord.transform.parent=root.transform;
		goScreenFlowWord.name = "ScreenFlowWord";
		m_Panel = goScreenFlowWord.AddComponent<UIPanel> () as UIPanel;
		goScreenFlowWord.transform.localScale = Vector3.one;
		goScreenFlowWord.transform.localPosition = new Vector3 (0, 0.5f, -300);
		
		m_ScreenFlowWordObj = goScreenFlowWord;

		m_Panel.enabled = false;

		for (int i = 0 ; i < m_iMaxCnt ; ++i)
		{
			UILabel lblItem = NGUITools.AddWidget<UILabel>(goScreenFlowWord);
			lblItem.font = GameUI.Get().m_MyFont;
			lblItem.gameObject.name = "item" + i;
			lblItem.gameObject.AddComponent<ScreenFlowWord>();
			lblItem.transform.localScale = m_FontScale[0];
			lblItem.transform.localPosition = Vector3.zero;
			lblItem.color = m_Color;
			lblItem.text = "text" + i;
		}	
	}

	public void Add (string content, int index = 0)
	{
		// Time, position and scale are applied to the whole pool, so labels still running take on
		// the new style too.
		ScreenFlowWord.SetShowTipTime (m_FontTime [index]);
		SetPosition (m_Position [index]);
		SetFontScale (m_FontScale[index]);
		m_list [m_iCurIndex].Starts (content);
		m_SortList.Add (m_list [m_iCurIndex]);
		// Only the two newest entries are compared, and a match means they share a slot.
		if (m_SortList.Count == 2) 
		{
			if (m_SortList[0].m_iCurPosIndex == m_SortList[1].m_iCurPosIndex) 
			{
				flag = true;
			}
		} 
		else if (m_SortList.Count == 3) 
		{
			if (m_SortList[1].m_iCurPosIndex == m_SortList[2].m_iCurPosIndex)
			{
				flag = true;
			}	
		}

		if (flag) 
		{
			// Restacks newest first: with three entries, index 2 goes to y 120 (slot 0), index 1
			// to 150 (slot 1) and index 0 to 180 (slot 2).
			int k = m_SortList.Count - 1;
			for (int j = k; j >= 0; j--) 
			{
				m_Vtemp.y = 120 + (k - j) * 30;
				m_SortList [j].transform.localPosition = m_Vtemp;
				m_SortList [j].ReStart (k - j);
			}
			flag = false;
		}

		// Cycles 0, 1, 2, 0, so a fourth tip reuses the oldest label, whose Starts clears it
		// first.
		if (++m_iCurIndex >= m_iMaxCnt)
		{
			m_iCurIndex = 0;
		}
		m_Panel.enabled = true;
	}

	public void Add(int id)
	{
		// Looks up the tip text by id and shows it with style 0.
		string content = GameUI.Get().GetDicText(id);
		Add (content, 0);
	}

	public void Del(ScreenFlowWord item)
	{
		m_SortList.Remove (item);
		// Hides the panel once the last label has finished.
		if (m_SortList.Count == 0)
			m_Panel.enabled = false;
	}

	/// <summary>
	/// Set and cleared within one Add call only.
	/// </summary>
	bool flag = false;

	private void SetFontScale(Vector3 FontScale)
	{
		if (m_ScreenFlowWordObj != null)
		{
			for (int i = 0; i < m_list.Count; i++)
			{
				m_list[i].transform.localScale = FontScale;
			}
		}
	}

	private void SetFont(UIFont font)
	{
		if (m_ScreenFlowWordObj != null)
		{
			for (int i = 0; i < m_list.Count; i++)
			{
				m_list[i].m_lblWord.font = font;
			}
		}
	}

	private void SetPosition(Vector3 position)
	{
		if (m_ScreenFlowWordObj != null)
		{
			m_ScreenFlowWordObj.transform.localPosition = position;
		}
	}

	public GameObject m_Title;
	public GameObject m_ScreenFlowWordObj;
	public UIPanel m_Panel;

	/// <summary>
	/// Modal popup with text 10649; the first button opens recharge and the second only closes the
	/// popup.
	/// </summary>
	public void YuanBaoBuZu()
	{
		Deploy desc = new Deploy();
		desc.Clear();
		desc.m_bIsFoibidOtherOperate = true;
		desc.m_sCenterNotice = GameUI.Get().GetDicText(10649);
		desc.m_sButText1 = GameUI.Get().GetDicText(10650);
		desc.m_sButText2 = GameUI.Get().GetDicText(25017);
		desc.m_Function1 = new Func1(ChongZhi);
		desc.m_Function2 = new Func2(Sure);
		desc.m_bChongZhiAnimation = true;
		Popbox2Manager.Get().Show (desc, true);
	}

	void ChongZhi(bool ss)
	{
		Popbox2Manager.Get().Show(false);
		RechargeManager.Get().Show(true);
	}

	void Sure(bool s)
	{
		Popbox2Manager.Get().Show(false);
	}
}
