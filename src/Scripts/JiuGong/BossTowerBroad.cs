/*
 * Boss tower panel that pages through the bosstower container three bosses at a time by class,
 * shows the level, name and message of the selected boss, and sends enter and challenge-count
 * requests. Start applies the shared font, registers with BossTowerManager and GameUI, sends the
 * boss-list and challenge-count queries, and hides the panel. Choosing a tab runs setCruntSign,
 * which resets the row to 0 through setCruntItem, which calls Refresh. The selected boss is always
 * located by index = class*100 + page*3 + row.
 */
using UnityEngine;
using System.Collections;

public class BossTowerBroad : MonoBehaviour
{
	public GameObject[] m_signList;
	public UILabel[] m_showitem;
	public GameObject[] jiugongge;
	public int cruntIndex = 0;
	private int jiugonggeIdex = 0;
	public GameObject quedingxuyuan;
	private GameObject quedingxuyuanDialog;
	private bool m_bHaveDialog = false;
	
	public UILabel yeshu;
	public GameObject m_pageUpButton;
	public GameObject m_pageDownButton;
	
	public UIButtonMessage m_enterMSG;
	public UIButtonMessage m_canelMSG;
	
	public UILabel dialogLabel;
	public UILabel bossNameLabel;
	public UILabel bossMsgLabel;
	public UISlicedSprite bossSprite;
	public UILabel bossLv;
	
	public UILabel countLabel;
	
	private int m_currentClassIndex = 0;
	private int m_currentItemIndex = 0;
	private int m_currentPageIndex = 0;
	private int m_maxClass0Count = 0;
	private int m_maxClass1Count = 0;
	private int m_maxClass2Count = 0;
	private int m_itemCountperPage = 3;
	private Color32 whiteColor = new Color32((byte)255,(byte)255,(byte)255,(byte)255);
	private Color32 grayColor = new Color32((byte)127,(byte)127,(byte)127,(byte)255);
	// Use this for initialization
	void Start ()
	{
		BagItemMsg.bosstwoerForMsg = this.gameObject;
		UIFont font = GameUI.Get().m_MyFont;
		// Every label set here must be assigned in the inspector, or the font assignment throws.
		foreach(UILabel i in m_showitem)
		{
			i.font = font;
		}
		yeshu.font = font;
		dialogLabel.font = font;
		bossNameLabel.font = font;
		bossMsgLabel.font = font;
		bossLv.font = font;
		countLabel.font = font;

		BossTowerManager.Get().mbd = this;
		GameUI.Get ().m_GameList.Add (BossTowerManager.Get ());
		SendMsgToInit();
		// The panel hides once the queries are out; exit() is the path that shows or hides it
		// later.
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Sends two requests in order: the boss list first, then the challenge count.
	/// </summary>
	private void SendMsgToInit()
	{
		new SendNM_MH_QUERY_BOSSLIST()
		{
			m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
		
		askbosscount();
	}
	
	void Update ()
	{
		
	}
	
	void showWhere(GameObject selectGameObject)
	{
		for(int i=0; i<m_signList.Length; i++)
		{
			if(m_signList[i] == selectGameObject)
			{
				m_currentClassIndex = i;
				setCruntSign(m_currentClassIndex);
				break;
			}
		}
	}
	
	void showItem(GameObject selectGameObject)
	{
		// As in the class selection, the loop bound is m_signList.Length while m_showitem is
		// indexed, so m_showitem needs at least that many entries.
		for(int i=0; i<m_signList.Length; i++)
		{
			if(m_showitem[i].transform.parent.gameObject == selectGameObject)
			{
				m_currentItemIndex = i;				
				setCruntItem(m_currentItemIndex);
				break;
			}
		}
	}
	
	/// <summary>
	/// Highlights tab i, stores it as the current class and resets the row to 0, which triggers
	/// Refresh. The page index is not reset here.
	/// </summary>
	public void setCruntSign(int i)
	{
		for(int j=0; j<m_signList.Length; j++)
		{
			if(j == i)
			{
				TweenColor.Begin(m_signList[j].gameObject, 0.2f, whiteColor);
			}
			else
			{
				TweenColor.Begin(m_signList[j].gameObject, 0.2f, grayColor);
			}
		}
		
		m_currentClassIndex = i;
		setCruntItem(0);
	}
	
	/// <summary>
	/// Each row selection re-runs Refresh, so the boss details follow the highlighted row.
	/// </summary>
	void setCruntItem(int i)
	{
		for(int j=0; j<m_showitem.Length; j++)
		{
			if(j == i)
			{
				TweenColor.Begin(m_showitem[j].transform.parent.gameObject, 0.2f, whiteColor);
			}
			else
			{
				TweenColor.Begin(m_showitem[j].transform.parent.gameObject, 0.2f, grayColor);
			}
		}
		m_currentItemIndex = i;
		Refresh();
	}
	
	void lockShowItemAndJiugongge()
	{
		foreach(UILabel i in m_showitem)
		{
			Collider collder = i.transform.parent.gameObject.collider;
			collder.enabled = !collder.enabled;
		}
		
		foreach(GameObject i in jiugongge)
		{
			i.collider.enabled = !i.collider.enabled;
		}
	}
	
	public void Refresh()
	{
		ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_BOSSTOWER];
		m_maxClass0Count = 0;m_maxClass1Count = 0;m_maxClass2Count = 0;
		foreach(UILabel i in m_showitem)
		{
			i.text = string.Empty;
		}
		// The details are blanked first, so a selected row with no boss shows nothing.
		bossLv.text = string.Empty;
		bossMsgLabel.text = string.Empty;
		bossNameLabel.text = string.Empty;
		foreach(Item i in list)
		{
			if(i.index >= m_currentClassIndex*100 && i.index < (1+m_currentClassIndex)*100) 
			{//第0类
				m_maxClass0Count++;
				int indextemp = i.index - m_currentClassIndex*100;
				if(m_currentPageIndex*m_itemCountperPage <= indextemp && indextemp < (m_currentPageIndex+1)*m_itemCountperPage)
				{
					m_showitem[indextemp - m_currentPageIndex*m_itemCountperPage].text = i.attribute_normal.name;
					// The row matches when indextemp equals page*3+row. Example: page 1, row 2
					// gives indextemp 5, which is index class*100+5.
					if(indextemp == m_currentPageIndex*m_itemCountperPage + m_currentItemIndex)
					{
						bossLv.text = i.attribute_normal.level.ToString();
						bossNameLabel.text = i.attribute_normal.name;
						bossMsgLabel.text = i.attribute_normal.msg;
					}
				}
			}
		}
		updateYeshu();
	}
	
	private void updateYeshu()
	{
		yeshu.text = "0/0";
		int maxYeshu = 0;
		if(m_maxClass0Count > 0)
		{
			maxYeshu = (m_maxClass0Count - 1)/m_itemCountperPage;
			maxYeshu ++;
			yeshu.text = (m_currentPageIndex + 1).ToString() + "/" + maxYeshu.ToString();
		}
		
		if(maxYeshu <= m_currentPageIndex + 1)
		{
			TweenColor.Begin(m_pageUpButton, 0.2f, grayColor);
			m_pageUpButton.collider.enabled = false;
		}
		else
		{
			TweenColor.Begin(m_pageUpButton, 0.2f, whiteColor);
			m_pageUpButton.collider.enabled = true;
		}
		if(m_currentPageIndex == 0)
		{
			TweenColor.Begin(m_pageDownButton, 0.2f, grayColor);
			m_pageDownButton.collider.enabled = false;
		}
		else
		{
			TweenColor.Begin(m_pageDownButton, 0.2f, whiteColor);
			m_pageDownButton.collider.enabled = true;
		}
	}
	
	public void OpenOrClose()
	{
		gameObject.SetActiveRecursively(!gameObject.active);
	}
	
	/// <summary>
	/// Sends an enter request carrying the boss's itemNumber for every item whose index equals
	/// class*100 + page*3 + row. If several items share that index, several requests go out.
	/// </summary>
	void beginBat()
	{
		foreach(Item i in GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_BOSSTOWER])
		{
			if(i.index != m_currentClassIndex*100 + m_currentPageIndex*m_itemCountperPage + m_currentItemIndex)
				continue;
			new SendNM_MH_ENTER_BOSSTOWER()
			{
				m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID(),
				m_bossID = (int)i.attribute_normal.itemNumber
			}.Send();
		}
	}
	
	/// <summary>
	/// The dialog buttons are rewired before the dialog is created, so confirming calls quedingadd
	/// and cancelling calls Canel.
	/// </summary>
	void addCount()
	{
		m_enterMSG.functionName = "quedingadd";
		m_canelMSG.functionName = "Canel";
		dialogLabel.text = GameUI.Get().GetDicText(10220);
		createYesOrNoDialog();
	}
	
	/// <summary>
	/// Creates a new copy of the dialog template under this panel at local z -11 and moves it to
	/// world x and y 0. Its box collider is sized to the screen, so it catches clicks everywhere.
	/// Only the latest copy is kept in quedingxuyuanDialog.
	/// </summary>
	void createYesOrNoDialog()
	{
		quedingxuyuanDialog = (GameObject)GameObject.Instantiate(quedingxuyuan);
		quedingxuyuanDialog.transform.parent = transform;
		quedingxuyuanDialog.transform.localScale = quedingxuyuan.transform.localScale;
		quedingxuyuanDialog.transform.localPosition = Vector3.forward * -11;
		quedingxuyuanDialog.transform.position = new Vector3(0,0,quedingxuyuanDialog.transform.position.z);
		quedingxuyuanDialog.collider.GetComponent<BoxCollider>().size = new Vector3(Screen.width,Screen.height,1);		
	}
	
	/// <summary>
	/// Destroys the dialog that is currently tracked; when none exists, it does nothing.
	/// </summary>
	void Canel()
	{
		if(quedingxuyuanDialog != null)
		{
			GameObject.DestroyImmediate(quedingxuyuanDialog);
		}
	}
	
	void quedingadd()
	{
		new SendNM_MH_INC_CHALLENGE()
		{
			m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
		
	}
	
	void askbosscount()
	{
		new SendNM_MH_CHALLENGE_C()
		{
			m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
	}
	
	/// <summary>
	/// When the panel is hidden, this only re-sends the queries and does not activate the panel
	/// here. When the panel is shown, it hides it.
	/// </summary>
	public void exit()
	{
		if(!gameObject.active)
		{	
			SendMsgToInit();
		}
		else
			gameObject.SetActiveRecursively(!gameObject.active);
	}
	
	/// <summary>
	/// Advances the page without an upper bound check of its own; updateYeshu disables this button
	/// on the last page. The row index is capped at the class item count before Refresh.
	/// </summary>
	void PageUp()
	{
		m_currentPageIndex ++;
		if(m_currentItemIndex > m_maxClass0Count)
		{
			m_currentItemIndex = m_maxClass0Count;
		}
		Refresh();
	}
	/// <summary>
	/// Moves back one page; updateYeshu disables this button on page 0. A row index of 0 is bumped
	/// to 1 before Refresh.
	/// </summary>
	void PageDown()
	{
		m_currentPageIndex--;
		if(m_currentItemIndex == 0)
		{
			m_currentItemIndex = 1;
		}
		Refresh();
	}
}
