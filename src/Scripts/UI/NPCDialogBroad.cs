/*
 * Lays out an NPC dialog panel: a vertical title, an indented info text, up to three option labels
 * with underline labels beneath them, a bye button and a bottom reply line. Start links the panel
 * to NPCDialogManager, caches the widgets in init and fills placeholder text before the manager
 * shows the panel. Most labels are static, so SetMeMsg, NextPage and InitFuncDialog work without
 * an instance but write to whichever panel last ran init. Underlines are strings of underscores
 * whose length follows the text, and option colliders are sized from the same text length.
 */
using UnityEngine;
using System.Collections;

public class NPCDialogBroad : MonoBehaviour {
	
	private  UILabel m_lblTitle;
	public NPCDialogData m_npcdata;
	private static UILabel m_lblItem0;
	private UILabel m_lblItem0_;
	private static UILabel m_lblItem1;
	private UILabel m_lblItem1_;
	private static UILabel m_lblItem2;
	private UILabel m_lblItem2_;
	private static UILabel m_lblInfo;
	private static UILabel m_lblButtom;
	private static UILabel m_lblButtom_;
	
	private UILabel m_lblByeBye;
	
	private UISprite m_sprByebye;
	
	private GameObject m_goItem;
	private GameObject m_goItem0;
	private GameObject m_goItem1;
	private GameObject m_goItem2;
	private static GameObject m_goByebye;
	private GameObject m_goButtom;
	private static UILabel m_lblTaskName;
	
	/// <summary>
	/// Holds the six option and underline labels plus the bye label, in that order. The no-function
	/// dialog type uses it to blank all of them at once.
	/// </summary>
	ArrayList m_list = new ArrayList();
	
	/// <summary>
	/// Static scratch vectors reused by SetItemCollider. Each call resets them first, so no value
	/// carries over between calls.
	/// </summary>
	static Vector3 m_vTemp		= Vector3.zero;
	static Vector3 m_vTemp2	= Vector3.zero;
	private GameObject m_SkipButton;
	
	/// <summary>
	/// Must be assigned before InitByDialogType runs with the Function type, because that path
	/// reads its m_FuncNum.
	/// </summary>
	public static NpcBaseTalk s_BaseDialog = null;
		
	// Use this for initialization
	void Start () 
	{
		
        // Registers the panel and copies the manager's dialog data. It also adds the manager to
        // GameUI's m_GameList before the widgets are initialised.
        NPCDialogManager.Get().m_npcDialogBroad=this;
		m_npcdata = NPCDialogManager.Get().m_npcDialogData;
        GameUI.Get().m_GameList.Add(NPCDialogManager.Get());
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		// init must precede Set and SetMeMsg, since both write to labels that stay null until init
		// finds them.
		init();
        Set(2);
        SetMeMsg("1");
        
        // The whole dialog object is added under key 2 to guide entries 1, 3 and 5, and under key
        // 3 to entries 7 and 8.
        NewComerGuideManager.Get().m_Dic[1].Add(2,gameObject);       
        NewComerGuideManager.Get().m_Dic[3].Add(2,gameObject);  
        NewComerGuideManager.Get().m_Dic[5].Add(2,gameObject);  
        
        NewComerGuideManager.Get().m_Dic[7].Add(3,gameObject);  
        NewComerGuideManager.Get().m_Dic[8].Add(3,gameObject);
        
        NPCDialogManager.Get().Show(true);
        
	}
	
	void init()
	{
		UISprite _s = transform.FindChild ("Background/SlicedSprite (daditu)").GetComponent<UISprite>();
		_s.atlas = GameUI.Get().m_PubBGAtlas;
		_s.spriteName = "bg";
		_s.color = GameUI.Get().m_BGColor1;
		
		_s = transform.FindChild ("Background/SlicedSprite (1)").GetComponent<UISprite>();
		_s.atlas = GameUI.Get().m_PubBGAtlas;
		_s.spriteName = "bg";
		_s.color = GameUI.Get().m_BGColor2;
	
		_s = transform.FindChild ("Background/SlicedSprite (2)").GetComponent<UISprite>();
		_s.atlas = GameUI.Get().m_PubBGAtlas;
		_s.spriteName = "bg";
		_s.color = GameUI.Get().m_BGColor2;
		
		m_goItem = transform.FindChild("Item").gameObject;
		m_goItem0 = transform.FindChild("Item/item0").gameObject;
		m_goItem1 = transform.FindChild("Item/item1").gameObject;
		m_goItem2 = transform.FindChild("Item/item2").gameObject;
		
		m_goByebye = transform.FindChild("Button(byebye)").gameObject;
		m_sprByebye = transform.FindChild("Button(byebye)/Background").GetComponent<UISprite>();
		m_goButtom = transform.FindChild("buttomLabel").gameObject;
		
		m_SkipButton = transform.FindChild("Button(skip)").gameObject;
		
		m_lblTitle = transform.FindChild("buttomLabel/Label(Title)").GetComponent<UILabel>();
		m_lblInfo = transform.FindChild("buttomLabel/Label(info)").GetComponent<UILabel>();
		
		m_lblTaskName = transform.FindChild("buttomLabel/Label(Task Name)").GetComponent<UILabel>();
		
		m_lblButtom  = transform.FindChild("buttomLabel/ButtomLabel").GetComponent<UILabel>();
		m_lblButtom_ = transform.FindChild("buttomLabel/Label").GetComponent<UILabel>();
		
		m_lblItem0 = transform.FindChild("Item/item0/Label(0)").GetComponent<UILabel>();
		m_lblItem0_ = transform.FindChild("Item/item0/Label(0_)").GetComponent<UILabel>();
		m_lblItem1 = transform.FindChild("Item/item1/Label(1)").GetComponent<UILabel>();
		m_lblItem1_ = transform.FindChild("Item/item1/Label(1_)").GetComponent<UILabel>();
		m_lblItem2 = transform.FindChild("Item/item2/Label(2)").GetComponent<UILabel>();
		m_lblItem2_ = transform.FindChild("Item/item2/Label(2_)").GetComponent<UILabel>();
		
		m_lblByeBye = transform.FindChild("Button(byebye)/Label").GetComponent<UILabel>();
		
		m_list.Add(m_lblItem0);
		m_list.Add(m_lblItem0_);
		m_list.Add(m_lblItem1);
		m_list.Add(m_lblItem1_);
		m_list.Add(m_lblItem2);
		m_list.Add(m_lblItem2_);
		m_list.Add(m_lblByeBye);
	}
	
	//延长颜色碰撞体范围,使箭头能精确指向颜色文字
	public void Set(int NpcType)
	{
	        m_lblItem0.text = "1";
	        m_lblItem1.text = "2";
	        m_lblItem2.text = "3";
	        SetItemCollider();
	}
	
	public void SetItemCollider()
	{
		m_lblItem0_.text=string.Empty;
		m_lblItem1_.text=string.Empty;
		m_lblItem2_.text=string.Empty;
		
		// Each option gets two underscores per character, so a one-character option such as "1"
		// gets "__".
		for (int i=0;i<m_lblItem0.text.Length;i++)
		{
			m_lblItem0_.text+="__";
		}
		for (int i=0;i<m_lblItem1.text.Length;i++)
		{
			m_lblItem1_.text+="__";
		}
		for (int i=0;i<m_lblItem2.text.Length;i++)
		{
			m_lblItem2_.text+="__";
		}
		
		m_vTemp = Vector3.zero;
		m_vTemp2 = Vector3.zero;
		
		// The collider is as wide as the option has characters, 1.2 high and 1 deep. Its x centre
		// is shifted by length * 0.5 - 0.5, so a 4-character option gets size 4 and centre 1.5,
		// spanning -0.5 to 3.5. The later options reuse these y and z values and only change x.
		m_vTemp.x	= m_lblItem0.text.Length;
		m_vTemp.y = 1.2f;    // 高度
		m_vTemp.z = 1;
		
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f;  // 以下划线的左边缘为中心，添加0.5的过渡
		((m_lblItem0.gameObject.collider as BoxCollider)).size   =  m_vTemp;
		((m_lblItem0.gameObject.collider as BoxCollider)).center =  m_vTemp2;
		
		m_vTemp.x = m_lblItem1.text.Length;  
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f; 
		((m_lblItem1.gameObject.collider as BoxCollider)).size   =  m_vTemp;
		((m_lblItem1.gameObject.collider as BoxCollider)).center =  m_vTemp2;
		
		m_vTemp.x = m_lblItem2.text.Length; 
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f; 
		((m_lblItem2.gameObject.collider as BoxCollider)).size   =  m_vTemp;
		((m_lblItem2.gameObject.collider as BoxCollider)).center =  m_vTemp2;
		
		
	}
	
	/// <summary>
	/// Both labels get the same four-space indent so the underline starts under the text. Each
	/// character then adds one underscore if NetHelp.CharToByteArray returns a single byte, and two
	/// underscores otherwise. The underline length therefore follows the byte width of each
	/// character, not the character count.
	/// </summary>
	public static void SetMeMsg(string content)
	{
		string 	c = content;
		m_lblButtom.text=		"    "+c;
		
		m_lblButtom_.text="    ";
		
		char[] ch = c.ToCharArray();
		for (int i=0;i<ch.Length;i++)
		{
			if(NetHelp.CharToByteArray(ch[i]).Length==1)
			{
				m_lblButtom_.text+="_";
			}
			else 
			{
				m_lblButtom_.text+="__";
			}
		}
		
	}
		
	/// <summary>
	/// Advances the dialog text in place. The info text gets the same indent as the reply line,
	/// which is rebuilt through SetMeMsg.
	/// </summary>
	public static void NextPage(string info,string butcontent,string taskname)
	{
        m_lblTaskName.text=taskname;
        m_lblInfo.text = "    " + info;
        SetMeMsg(butcontent);
	}

	public void SkipBtnShow(bool isshow)
	{
        if (m_SkipButton != null)
        {
            m_SkipButton.SetActiveRecursively(isshow);
        }
	}
		
	public  void InitByDialogType(eNPCDIALOGTYPE type,string TitleName)
    {
		transform.FindChild("Button(close)").gameObject.SetActiveRecursively(false);//隐藏黑色关闭
		m_lblTitle.text = string.Empty;
		//方向名称后增加换行，不然方向名称不会显示‘回车’
		for(int i = 0;i<TitleName.Length-1;i++)
		{
			m_lblTitle.text += TitleName[i]+"\n";			
		}	
		m_lblTitle.text += TitleName[TitleName.Length-1];		
		
		//NPCDIALOG TYPE
		if(type == eNPCDIALOGTYPE.NpcDialogType_no)
		{
			m_goByebye.SetActiveRecursively(false);
			m_goItem.SetActiveRecursively(false);
			m_goButtom.SetActiveRecursively(true);
			
			for(int i = 0;i<m_list.Count;i++)
			{
				(m_list[i] as UILabel).text=string.Empty;
			}
			
			m_sprByebye.color = new Color(1,1,1,0);
		}	        
        else if (type == eNPCDIALOGTYPE.NpcDialogType_Function)
        {            
			m_goByebye.SetActiveRecursively(true);
			m_sprByebye.color = Color.white;
			// m_FuncNum 0 hides all options and 3 activates the whole option group. Values 1 and 2
			// switch only the individual item objects. Any other value leaves the options as they
			// were, while the bottom line is hidden in every case.
			switch(s_BaseDialog.m_FuncNum)
			{
				case 0:
				{
					m_goItem.SetActiveRecursively(false);
				}
				break;
				case 1:
				{
					m_goItem0.SetActiveRecursively(true);
					m_goItem1.SetActiveRecursively(false);
					m_goItem2.SetActiveRecursively(false);
					
				}
				break;
				case 2:
				{
					m_goItem0.SetActiveRecursively(true);
					m_goItem1.SetActiveRecursively(true);
					m_goItem2.SetActiveRecursively(false);
				}
				break;
				case 3:
				{
					m_goItem.SetActiveRecursively(true);
				}
				break;
			
			}
			m_goButtom.SetActiveRecursively(false);			
         }
    }
	
	
	/// <summary>
	/// Sets only the info and option texts. The underline labels and colliders stay as they were;
	/// SetItemCollider is what resizes them to new option texts.
	/// </summary>
	public static void InitFuncDialog(string t_info,string fun1,string fun2,string fun3)
    {
			
		m_lblInfo.text = "    " +t_info;   
		m_lblItem0.text = fun1;
		m_lblItem1.text = fun2;
		m_lblItem2.text = fun3;
		
    }
}
