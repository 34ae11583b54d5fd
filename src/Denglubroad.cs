/*
 * Two-page panel. Awake styles labels and background sprites, opens and refreshes the first page,
 * and registers its recharge child for animation if there is one. OpenShenjiang switches to the
 * second page and swaps both tab images. Noshenjiang hides the second page and its tab, updates
 * entry 9 of the player's item list 6, returns to the first page and posts a flow message naming
 * the partner set in globalconf.
 */
using UnityEngine;

public class Denglubroad : MonoBehaviour 
{
	public QiandaoBroad m_qdb;
	public ShenjiangyangchengBroad m_shjych;
	
	public UIImageButton m_page1;
	public UIImageButton m_page2;

	public Transform Common;

	// Use this for initialization
	void Awake () 
	{	
		SetFont();
		SetQiandao();
		
		m_qdb.Refresh();

		Transform tmpTf = m_qdb.gameObject.transform.Find("recharge");
		if(tmpTf != null)
		{
			RechargeManager.Get().AddRechargeAniObj(tmpTf,true);
		}
	}

	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
		
		UISprite[] list = Common.GetComponentsInChildren<UISprite>();
		foreach(UISprite sp in list)
		{
			sp.atlas = GameUI.Get().m_PubBGAtlas;
			if(sp.name.Contains("bg"))
			{
				// Background sprites at depth 0 take the first colour, and deeper ones the second.
				if (sp.depth == 0)
				{
					sp.color = GameUI.Get().m_BGColor1;
				}
				else
				{
					sp.color = GameUI.Get().m_BGColor2;
				}
			}
		}
	}
	
	void Start()
	{
		// This happens in Start, after Awake has already built and shown the first page.
		DengluManager.Get().mbd = this;
		
		
	}
	
	public void SetQiandao()
	{
		m_qdb.gameObject.SetActiveRecursively(true);
	}
	
	public void SetShenjiang()
	{
		m_shjych.SendSoulMSG(0);
	}
	
	public void OpenShenjiang()
	{
		m_qdb.gameObject.SetActiveRecursively(false);
		m_shjych.gameObject.SetActiveRecursively(true);
		// All three button states and the target sprite get the same name, so the tab looks the
		// same when hovered or pressed.
		m_page1.normalSprite = "meiriqiandao1";
		m_page1.hoverSprite = "meiriqiandao1";
		m_page1.pressedSprite = "meiriqiandao1";
		m_page1.target.spriteName = "meiriqiandao1";

		m_page1.target.MakePixelPerfect();
		
		m_page2.normalSprite = "shenjiangyangcheng2";
		m_page2.hoverSprite = "shenjiangyangcheng2";
		m_page2.pressedSprite = "shenjiangyangcheng2";
		m_page2.target.spriteName = "shenjiangyangcheng2";
		m_page2.target.MakePixelPerfect();
		
		m_shjych.Refresh();
	}
	
	public void Noshenjiang()
	{
		m_shjych.gameObject.SetActiveRecursively(false);
		m_page2.gameObject.SetActiveRecursively(false);
		// Index 9 is removed and false is appended, so the list keeps its length while that flag
		// moves to the end.
		GameMain.m_sGameMain.m_Me.m_ItemList[6].RemoveAt(9);
		GameMain.m_sGameMain.m_Me.m_ItemList[6].Add(false);
		SetQiandao();
		
		string str = TableManager.Get().GetTableFrom("globalconf").GetIniData("LoginRewardPartnerName", "Value");
        ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10236), str), 0);
	}
	
	void Exit()
	{
		DengluManager.Get().Show(false);
	}
}
