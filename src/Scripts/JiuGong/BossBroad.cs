/*
 * Lists the items in the xuyuanchi container by class, three rows per page. The class is
 * index/100, and the current tab and row are highlighted with white and gray color tweens.
 * showWhere and showItem receive the clicked object and update the selection. Refresh fills the
 * row labels for the current class and page, then updateYeshu writes the "page/total" label and
 * enables or disables the page buttons.
 */
using UnityEngine;
using System.Collections;

public class BossBroad : MonoBehaviour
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
		BagItemMsg.xuyuanchiForMsg = this.gameObject;
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Finds the tab that matches the clicked object and selects it. If nothing matches, the
	/// current class stays unchanged.
	/// </summary>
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
	
	/// <summary>
	/// The loop runs to m_signList.Length but indexes m_showitem, so m_showitem must be at least as
	/// long as m_signList.
	/// </summary>
	void showItem(GameObject selectGameObject)
	{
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
	
	void setCruntSign(int i)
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
		
	}
	
	void setCruntItem(int i)
	{
		for(int j=0; j<m_signList.Length; j++)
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
	}
	
	
	/// <summary>
	/// Flips each collider rather than setting it, so a second call restores the previous enabled
	/// state.
	/// </summary>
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
		ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_XUYUANCHI];
		m_maxClass0Count = 0;m_maxClass1Count = 0;m_maxClass2Count = 0;
		foreach(UILabel i in m_showitem)
		{
			i.text = string.Empty;
		}
		foreach(Item i in list)
		{
			// Class c covers indices c*100 to c*100+99. Example: class 1 with index 104 gives
			// indextemp 4, which on page 1 (three per page) lands in row 4-3 = 1.
			if(i.index >= m_currentClassIndex*100 && i.index < (1+m_currentClassIndex)*100) 
			{//第0类
				m_maxClass0Count++;
				int indextemp = i.index - m_currentClassIndex*100;
				if(m_currentPageIndex*m_itemCountperPage <= indextemp && indextemp < (m_currentPageIndex+1)*m_itemCountperPage)
				{
					m_showitem[indextemp - m_currentPageIndex*m_itemCountperPage].text = i.attribute_normal.name;
					// The highlight is applied again for each label written, so the selected row
					// stays highlighted after the text changes.
					setCruntItem(m_currentItemIndex);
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
			// This is ceiling division. For example, 7 items give (6/3)+1 = 3 pages. With no items
			// the label stays "0/0" and maxYeshu stays 0.
			maxYeshu = (m_maxClass0Count - 1)/m_itemCountperPage;
			maxYeshu ++;
			yeshu.text = (m_currentPageIndex + 1).ToString() + "/" + maxYeshu.ToString();
		}
		
		// Page-up is disabled on the last page or when there are no pages. Page-down is disabled
		// on the first page.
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
}
