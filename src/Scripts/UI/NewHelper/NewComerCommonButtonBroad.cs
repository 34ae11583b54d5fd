/*
 * Runs one helper action per click, chosen by the m_Function string set on the component. Strings
 * that match no branch do nothing.
 */
using UnityEngine;

public class NewComerCommonButtonBroad : MonoBehaviour {
	
	public string m_Function;
	
	private UISprite m_Sprite;
	
	// Use this for initialization
	void Start () {
		
		m_Sprite = gameObject.GetComponent<UISprite>() as UISprite;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(m_Function == "close")
		{
			NewComerHelperManager.Get().Show(false);
		}
		else if(m_Function == "select")
		{
			// The select action needs a NewComerHelperSelectionBroad on the same object and passes
			// its m_Index. Without one, the click does nothing.
			NewComerHelperSelectionBroad selection = gameObject.GetComponent<NewComerHelperSelectionBroad>() as NewComerHelperSelectionBroad;
			if(selection != null)
			{
				NewComerHelperManager.Get().Show(selection.m_Index);
			}
		}
		else if(m_Function == "duihuan")
		{
			NewComerHelperManager.Get().DealDuiHuan();
		}
		else if(m_Function == "opensina")
		{
			NewComerHelperManager.Get().openSina ();	
		}
		else if(m_Function == "opentencent")
		{	
			NewComerHelperManager.Get().openTencent ();	
		}
		else if(m_Function == "jiangli") 
		{
			
		}
		else if(m_Function == "lastpage" || m_Function == "nextpage")
		{
			// Paging clears the current item's selection before turning the page. With no broad
			// registered, the click does nothing.
			JieDuanZhuiQiuBroad broad = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
			if(broad != null)
			{
				if(broad.m_CurItem != null)
					broad.m_CurItem.SetSelect(false);
				
				if(m_Function == "lastpage")
					broad.LastPage();
				else
					broad.NextPage();
			}
		}
	}
}
