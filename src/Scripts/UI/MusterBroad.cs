/*
 * Fills the local player's status panel (name, level, currency, HP and anger bars, VIP text,
 * barrack icon, portrait) from GameMain.m_sGameMain.m_Me. Start registers the component as
 * MusterManager's mbd, caches child widgets through initPra, styles the labels and registers guide
 * targets before it calls MusterManager.Show. Reset and UpdateData read the player again on every
 * call and keep no copy, so the panel is only as current as the last call. initPra also creates
 * buff slots in the shared BufferBroad.m_MeBuffUIList.
 */
using UnityEngine;

public class MusterBroad : MonoBehaviour {
	UILabel m_Name;
	UILabel m_Level;
	UISlider m_HP;
	UISlider m_Anger;
	UISprite m_AngerBg;
	UISprite m_AngerForeground;
	UILabel m_lab_HP;
	UILabel m_lab_Anger;
	UILabel m_lblVip;
	MusterListButton m_musterList;
	public UISprite m_HeadImg;
	UISprite m_sprBarrack;
	UILabel m_lblMoney;
	public UIAtlas atlas;
	
	GameObject m_goVip;
	GameObject m_goKuaiSuChongzhi;
	
	Color m_CanSeeColor = Color.white;
	Color m_NotSeeColor = new Color(1f, 1f, 1f, 0f);
	
	/// <summary>
	/// Write-only. 0 hides the sprite through alpha 0, and 1 to 3 each pick a sprite name. Any
	/// other value keeps the sprite visible with an empty sprite name. The setter dereferences
	/// m_sprBarrack, so initPra has to run before the first assignment.
	/// </summary>
	public int m_iBarrackId
	{
		set
		{
			m_sprBarrack.alpha = value == 0 ? 0 : 1;
			
			string strBarrack = string.Empty;
			switch(value)
			{
			case 1:
				strBarrack = "ren";
				break;
			case 2:
				strBarrack = "xian";
				break;
			case 3:
				strBarrack = "yao";
				break;
			}
			
			m_sprBarrack.spriteName = strBarrack;
		}
	}
	
	// Use this for initialization
	void Start () {
		// The widget fields stay null until initPra runs. The atlas copy, the barrack setter and
		// Show below all depend on them, so this order matters.
		MusterManager.Get().mbd = this;
		initPra();
		atlas = m_AngerBg.atlas;
		
		UIAnchor anchor = transform.GetComponent<UIAnchor>();
		anchor.uiCamera = GameUI.Get().m_UICamera;
		
		// DontRequireReceiver lets children without SetLabel or SetLabelSize handlers be skipped
		// instead of raising an error.
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
		
		m_iBarrackId = GameMain.m_sGameMain.m_Me.GetBarrackId();
		
		// The same head child object is added under key 1 to each of these guide entries. The VIP
		// button is added under entry 18.
		NewComerGuideManager.Get().m_Dic[12].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[9].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[14].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[15].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[19].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[22].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[24].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[23].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[26].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[29].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[25].Add(1,transform.FindChild("head").gameObject);
		NewComerGuideManager.Get().m_Dic[27].Add(1,transform.FindChild("head").gameObject);

		NewComerGuideManager.Get().m_Dic[18].Add(1,transform.FindChild("vip/Button(vip)").gameObject);
		
		MusterManager.Get().Show(true);
	}
	
	void initPra()
	{
		m_lblMoney = transform.FindChild("xingdongli/Label(num)").GetComponent<UILabel>();
		
		m_Name = transform.FindChild("Mustername").GetComponent<UILabel>();
		m_Level = transform.FindChild("head/Label(Level)").GetComponent<UILabel>();
		
		m_HeadImg = transform.FindChild("head/Sprite(Head)").GetComponent<UISprite>();
		
		m_HP = transform.FindChild("Slider (HP)").GetComponent<UISlider>();
		m_Anger = transform.FindChild("Slider (Anger)").GetComponent<UISlider>();
		
		m_AngerBg = transform.FindChild("Slider (Anger)/Background").GetComponent<UISprite>();
		m_AngerForeground = transform.FindChild("Slider (Anger)/Foreground").GetComponent<UISprite>();
		
		m_lab_HP = transform.FindChild("Label(HP)").GetComponent<UILabel>();
		m_lab_Anger = transform.FindChild("Label(Anger)").GetComponent<UILabel>();
		
		m_musterList = transform.FindChild("head").GetComponent<MusterListButton>();
		
		m_lblVip = transform.FindChild("vip/Label").GetComponent<UILabel>();
		
		m_sprBarrack = transform.FindChild("Sprite (barrack)").GetComponent<UISprite>();
		m_sprBarrack.atlas = GameUI.Get().m_HeadsAtlas;
		
		m_goVip = transform.FindChild("vip").gameObject;
		m_goKuaiSuChongzhi = transform.FindChild("xingdongli/Image Button").gameObject;
		
		// Adds a BuffItem to each of the children buf0 to buf9 and starts each one hidden. It then
		// appends them to the shared BufferBroad.m_MeBuffUIList, so every call adds ten more
		// entries to that list.
		for (int i = 0; i < 10; ++i)
		{
			BuffItem item = transform.FindChild("Buf/Sprite(buf" + i + ")").gameObject.AddComponent<BuffItem>();

			item.gameObject.SetActiveRecursively(false);
			
			BufferBroad.m_MeBuffUIList.Add(item);
		}
	}
	
	/// <summary>
	/// Full refresh: UpdateData for the numbers, then the VIP visibility and text, the head
	/// button's guid and objname, and the portrait, which MakePixelPerfect resizes to its sprite.
	/// </summary>
	public void Reset()
	{
		UpdateData();
		
		CheckVipBut();
		SetVipLv();
		
		m_musterList.guid = GameMain.m_sGameMain.m_Me.GetGUID();
		m_musterList.objname = GameMain.m_sGameMain.m_Me.GetName();
		
		m_Name.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
		
		m_HeadImg.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
		m_HeadImg.MakePixelPerfect();
	}
	
	public void UpdateData()
	{	
		m_Name.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
		
		m_lblMoney.text = GameMain.m_sGameMain.m_Me.GetYuanBao() + string.Empty;
		
		m_Level.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Level.ToString();
		
		// Max(1, ...) keeps a MaxHp of 0 from dividing by zero. For example, 50 of 200 gives 0.25.
		m_HP.sliderValue = (float)GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp);
		
		// Anger is drawn in two stages. Up to 100, the yellow sprite fills over a fixed 100 and
		// the background is hidden, so 40 gives 0.4. Above 100, the background becomes visible and
		// yellow2 shows the surplus.
		if(GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger <= 100)
		{
			m_AngerBg.color = m_NotSeeColor;
			m_AngerForeground.spriteName = "yellow";
			m_Anger.sliderValue=(float)GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger / (float)100.0f;
		}
		else
		{
			m_AngerBg.color = m_CanSeeColor;
			m_AngerForeground.spriteName = "yellow2";
			// The surplus is divided by MaxAnger minus 100, floored at 1. For example, CurAnger
			// 150 with MaxAnger 200 gives 50 / 100 = 0.5.
			m_Anger.sliderValue=(float)(GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger - 100) / (float)Mathf.Max(1, (GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxAnger-100));
		}
		
		m_lab_HP.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurHp.ToString()+"/"+GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp.ToString();
		m_lab_Anger.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_CurAnger.ToString()+"/"+GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxAnger.ToString();
	}
	
	public void SetVipLv()
	{
		m_lblVip.text = GameUI.Get().GetDicText(10336) + GameMain.m_sGameMain.m_Me.GetVipLv();
	}
	
    /// <summary>
    /// Maps portrait ids -1 to -4 to sprite names. Every other id falls back to the same name as
    /// -3.
    /// </summary>
    static public string GetHeadImgName(int HeadImgID)
    {
		switch(HeadImgID)
		{
		case -1:
			return "nanzhanshi";
		case -3:	
			return "nvzhanshi";
		case -2:
			return "nanfashi";
		case -4:
			return "nvfashi";
		default:
			return "nvzhanshi";
		}
    }
	
	public void SetPopupListActive(bool isshow)
	{
	}
	
	/// <summary>
	/// Shows or hides the VIP block and the m_goKuaiSuChongzhi button by setting their scale to 1
	/// or 0, so both objects stay active. Both are hidden when ModuleCell.IsNeed(16) is true.
	/// </summary>
	public void CheckVipBut()
	{
		if(!ModuleCell.IsNeed(16))
		{
			m_goVip.transform.localScale = Vector3.one;
			m_goKuaiSuChongzhi.transform.localScale = Vector3.one;
		}
		else
		{
			m_goVip.transform.localScale = Vector3.zero;
			m_goKuaiSuChongzhi.transform.localScale = Vector3.zero;
		}
	}
	
	public void ChangeName()
	{
		m_Name.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
	}
}
