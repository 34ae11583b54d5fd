/*
 * Sets up the barracks panel and its notice box. Start registers the panel with BarracksManager
 * and GameUI, finds its labels and notice buttons by child path, hides the notice, applies the
 * shared font, and then asks the manager to show the panel. ShowNotice switches the notice between
 * a two-button layout and a single centre-button layout.
 */
using UnityEngine;

public class BarracksBroad : MonoBehaviour
{
	public static int s_iSelectRaceID = -1;
	
	public UILabel m_lblTishi;
	private UILabel m_lblMainTitle;
	private UILabel m_lblTitle;
	private UILabel m_lblNotice;

	public GameObject m_goNotice;
	
	private GameObject m_goOKCenter;
	private GameObject m_goOK2;
	private GameObject m_goCancel;
	
	private UISprite m_sprCenter;
	private UISprite m_sprOk2;
	private UISprite m_sprCancel;
	
	public static bool s_IsRandom;
	
	void Start()
	{
		BarracksManager.Get().m_broad = this;
		GameUI.Get ().m_GameList.Add (BarracksManager.Get ());
		
		// Each path must match the child hierarchy exactly. A missing child makes FindChild return
		// null, and the chained GetComponent call then throws.
		m_lblMainTitle = transform.FindChild("Label(Title)").GetComponent<UILabel>();
		m_lblMainTitle.gameObject.active = false;
		m_lblTishi = transform.FindChild("Label(tishi)").GetComponent<UILabel>();
		m_lblTitle = transform.FindChild("Notice/Label(title)").GetComponent<UILabel>();
		m_lblTitle.SetLabel(GameUI.Get().m_MyFont, -2.0f);
		m_lblNotice = transform.FindChild("Notice/Label(notice)").GetComponent<UILabel>();
		m_lblNotice.SetLabel(GameUI.Get().m_MyFont, -2.0f);
		m_goNotice = transform.FindChild("Notice").gameObject;
		m_goOKCenter = transform.FindChild("Notice/Button(center)").gameObject;
		m_sprCenter = transform.FindChild("Notice/Button(center)/Background").GetComponent<UISprite>();
		m_goCancel = transform.FindChild("Notice/Button(cancel)").gameObject;
		m_sprCancel = transform.FindChild("Notice/Button(cancel)/Background").GetComponent<UISprite>();
		m_goOK2 = transform.FindChild("Notice/Button(ok2)").gameObject;
		m_sprOk2 = transform.FindChild("Notice/Button(ok2)/Background").GetComponent<UISprite>();
		
		// The notice starts hidden. ShowNotice is the only place shown here that makes it visible.
		m_goNotice.SetActiveRecursively(false);
		
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		// The panel is shown only after every reference above has been resolved.
		BarracksManager.Get().Show(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	#region 各类提示面板
	/// <summary>
	/// 显示消息框
	/// </summary>
	/// <param name="isShow"></param>
	/// <param name="isCancel"></param>
	public void ShowNotice(bool isShow, int type, string content, bool isCancel)
	{
		// With isCancel true, input blocking is applied around the whole panel; otherwise it is
		// applied around the notice object only.
		if (isCancel == true)
		{
			ForbidOperate.Get().ForbidOtherOperate(this.gameObject, true, false);
		}
		else
		{
			ForbidOperate.Get().ForbidOtherOperate(m_goNotice, true, false);
		}

		// isShow only sets visibility. The text and the button layout below are still updated when
		// it is false.
		m_goNotice.SetActiveRecursively(isShow);
		m_lblNotice.text = content;
		
		// Type 0 shows Cancel and OK2; any other value shows only the centre button. Colliders and
		// sprite alpha change along with activation, so hidden buttons neither draw nor take
		// clicks.
		if (type == 0)
		{
			m_goCancel.SetActiveRecursively(true);
			m_goOK2.SetActiveRecursively(true);
			m_goOKCenter.SetActiveRecursively(false);
			
			m_goCancel.collider.enabled = true;
			m_sprCancel.alpha = 1;
			m_goOK2.collider.enabled = true;
			m_sprOk2.alpha = 1;
			m_goOKCenter.collider.enabled = false;
			m_sprCenter.alpha = 0;
		}
		else
		{
			m_goCancel.SetActiveRecursively(false);
			m_goOK2.SetActiveRecursively(false);
			m_goOKCenter.SetActiveRecursively(true);
			
			m_sprCancel.alpha = 0;
			m_goCancel.collider.enabled = false;
			m_sprOk2.alpha = 0;
			m_goOK2.collider.enabled = false;
			m_goOKCenter.collider.enabled = true;
			m_sprCenter.alpha = 1;
		}
	}

	#endregion
	
	public void SetTitle()
	{
		
	}
}
