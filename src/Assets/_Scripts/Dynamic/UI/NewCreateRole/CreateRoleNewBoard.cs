/*
 * Character-creation board. Start registers it with CreateRoleManager, skins the shared background
 * sprites, fills three name pools from tables, selects profession card 0 and asks for a random
 * name. The manager later supplies indices, which SetRandomNameToText turns into a full name. That
 * name is written to the label, the input and createRoleData. Update slides the input panel up
 * while the input is selected, and back down when it is not.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateRoleNewBoard : MonoBehaviour 
{
	private List<string> firstnamelist = new List<string>();
	
	private List<string> nannamelist = new List<string>();
	
	private List<string> nvnamelist = new List<string>();
	
	public UILabel currentServerLabel;
	
	public UILabel moreServerLabel;
	
	public UILabel createRoleLabel;
	
	public UILabel profIntroLabel;
	
	public UISprite m_clickSprite;
	
	public Transform m_InputPanel;
	
	private Vector3 m_InputPanelPos;
	
	public System.Collections.Generic.List<Transform> m_profCards = new System.Collections.Generic.List<Transform>();

	public System.Collections.Generic.List<UISprite> m_PubBgList = new System.Collections.Generic.List<UISprite>();
	public System.Collections.Generic.List<UISprite> m_PubHuaWenDiTuList = new System.Collections.Generic.List<UISprite>();
	public System.Collections.Generic.List<UISprite> m_PubHuaWenList = new System.Collections.Generic.List<UISprite>();
	
	[HideInInspector]
	public UIInput m_Input;

	public UILabel roleNameLb;
	
	public UILabel warningLb;

	// Use this for initialization
	void Start () 
	{
		CreateRoleManager.Get().createRoleBroad = this;
		GameUI.Get().m_GameList.Add(CreateRoleManager.Get());

		foreach(UISprite spr in m_PubBgList)
		{
			spr.atlas = GameUI.Get().m_PubBGAtlas;
			spr.spriteName = "bg";
			// Sprites whose names contain 1, 2 or 3 get the second background colour; all others
			// get the first.
			if(spr.name.Contains("1") || spr.name.Contains("2") || spr.name.Contains("3"))
			{
				spr.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				spr.color = GameUI.Get().m_BGColor1;
			}
		}
		foreach(UISprite ht in m_PubHuaWenDiTuList)
		{
			ht.atlas = GameUI.Get().m_PubBGAtlas;
			ht.spriteName = "huanwenditu";
			ht.MakePixelPerfect();
		}
		foreach(UISprite hw in m_PubHuaWenList)
		{
			hw.atlas = GameUI.Get().m_PubBGAtlas;
			hw.spriteName = "huawen";
			hw.MakePixelPerfect();
		}

		InitCtrl();
		SetFont();
		
		// The starting position keeps the panel's x and z, and Update only rewrites y.
		m_InputPanelPos = m_InputPanel.localPosition;
		moreServerLabel.SetLabelSize(18);
		profIntroLabel.SetLabelSize(24);
		moreServerLabel.text = GameUI.Get().GetDicText(10644);
		createRoleLabel.text = GameUI.Get().GetDicText(10645);
		InitClose();
		ClickRoleIconEvent(0);
		CreateRoleManager.Get().SendRandomNameMsg();
	}
	
	public void InitClose()
	{
		SetCurrentServerName();
	}
	
	// Update is called once per frame
	void Update () {
		if( m_Input.selected )
		{
			// The y test makes the panel move only when focus changes: from 0 to 381 when
			// selected, and back to 0 when not.
			if( m_InputPanel.localPosition.y == 0f )
			{
				m_InputPanelPos.y = 381f;
				m_InputPanel.localPosition = m_InputPanelPos;
			}
		}
		else if( m_InputPanel.localPosition.y != 0f )
		{
			m_InputPanelPos.y = 0f;
			m_InputPanel.localPosition = m_InputPanelPos;
		}
	}
	
	private void InitCtrl()
	{
		// With no createRoleData the pools stay empty, so later random names are rejected and
		// warningLb is left as it was.
		if ( CreateRoleManager.Get().createRoleData != null )
		{
			//Init the first name
			Table firsttable = TableManager.Get().GetTableFrom("firstname");
			string firsts = firsttable.GetIniData("firstname","string");
			// Empty pieces are dropped, so a&&b& yields the two names a and b.
			string[] arrays = firsts.Split('&');
			foreach(string str in arrays)
			{
				if( str != string.Empty )
				{
					firstnamelist.Add(str);
				}
			}
			
			//Init nan last name
			Table namtable = TableManager.Get().GetTableFrom("nanname");
			string nans = namtable.GetIniData("nanname","string");
			string[] arrays2 = nans.Split('&');
			foreach(string str in arrays2)
			{
				if(str != string.Empty)
				{
					nannamelist.Add(str);
				}
			}
			
			//Init nv last name
			Table nvtable = TableManager.Get().GetTableFrom("nvname");
			string nvs = nvtable.GetIniData("nvname","string");
			string[] arrays3 = nvs.Split('&');
			foreach(string str in arrays3)
			{
				if( str != string.Empty )
				{
					nvnamelist.Add(str);
				}
			}

			warningLb.text = string.Empty;
		}
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);	
	}
	
	public void SetRandomNameToText(short sex)
	{
		int firstindex = CreateRoleManager.Get().randomfirstindex;
		int lastindex = CreateRoleManager.Get().randomlastindex;
		
		// Both indices come from the manager. With a valid first index, sex 0 uses the nan pool
		// and any other sex uses the nv pool. For example, first 2, last 5 and sex 1 give
		// firstnamelist[2] + nvnamelist[5].
		if( firstindex >= 0 && firstindex < firstnamelist.Count && lastindex >= 0 )
		{
			string wholename = string.Empty;
			if( sex == 0 )
			{
				if( lastindex < nannamelist.Count )
				{
					wholename = firstnamelist[firstindex] + nannamelist[lastindex]; //lastname
				}
				else
				{
					Debug.Log(GameUI.Get().GetDicText(14021));
				}
			}
			else
			{
				if(lastindex < nvnamelist.Count)
				{
					wholename = firstnamelist[firstindex] + nvnamelist[lastindex]; //lastname
				}
				else
				{
					Debug.Log(GameUI.Get().GetDicText(14021));
				}
			}
			// If only the last index was out of range, the empty name still overwrites the label,
			// the input and both name fields.
			roleNameLb.text = wholename;
			CreateRoleManager.Get().createRoleData.roleName = wholename;
			CreateRoleManager.Get().createRoleData.lastrandomname = wholename;
			m_Input.text = wholename;
		}
		else
		{
			Debug.Log(GameUI.Get().GetDicText(14021));
		}
	}
	
	public void ClickRoleIconEvent(int param)
	{
		// Assumes at least four cards and a param from 0 to 3. The chosen card is raised to y 50
		// and shown white, while the others sit at 13.5 and are dimmed to grey 90.
		for( int i = 0; i < 4; ++i )
		{
			float yy = 13.5f;
			if( i == param )
			{
				yy = 50f;
				//清除 灰色
				m_profCards[i].FindChild("Sprite").GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				//外层块 灰色
				m_profCards[i].FindChild("Sprite").GetComponent<UISprite>().color = new Color32(90,90,90,255);
			}
			m_profCards[i].localPosition = new Vector3(m_profCards[i].localPosition.x,yy,m_profCards[i].localPosition.z);	
		}
		
		// The click marker is reparented onto the chosen card and centred on it.
		m_clickSprite.transform.parent = m_profCards[param];
		m_clickSprite.transform.localPosition = Vector3.zero; 
		
		// The 3D model is switched only if the main camera carries a XuanrenBroad.
		XuanrenBroad tempbd = Camera.main.GetComponent("XuanrenBroad") as XuanrenBroad;
		if( tempbd != null )
		{
			tempbd.SelectModel(param);
		}
		
		// Cards 0 and 1 share one intro text, and cards 2 and 3 share another.
		switch(param)
		{
		case 0:
		case 1:
			profIntroLabel.text = GameUI.Get().GetDicText(15016);
			break;
		case 2:
		case 3:
			profIntroLabel.text = GameUI.Get().GetDicText(15015);
			break;
		}
	}

	public void SetWarningText(string warning)
	{
		warningLb.text = warning;
	}
	
	private void StartGame()
	{
		CreateRoleManager.Get().Commit();
	}
	
	public void SetCurrentServerName()
	{
		// Shows the name of the server selected in LoginManager's login data.
		currentServerLabel.text = LoginManager.Get().loginData.m_sSelect.name;
	}
}
