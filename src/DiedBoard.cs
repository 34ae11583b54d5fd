/*
 * Death and revive dialog. Start registers it with DiedReliveManager, loads the diedrelive table,
 * caches its child widgets in InitValue and asks the manager to show it. Reset restarts a
 * ten-second countdown and sets up the revive button from the table row for the death count. It
 * shows an item count if the player holds enough of the needed item, otherwise a gold price, or a
 * fixed text past the revive limit, and it hides buttons by map type. When Update's countdown hits
 * zero, it hides the board and sends a relive message back to the door or to town.
 */
using System;
using UnityEngine;

public class DiedBoard : MonoBehaviour 
{
	UILabel m_lblContent;
	UILabel m_lblYuanbao;
	UILabel m_lblDanYaoNum;
	UISprite m_sprYuanbao;
	UISprite m_sprJinDan;
	UISprite m_sprFuHuo;
	Table m_Table;
	
	GameObject m_chongkaiBtn;
	GameObject m_huichengBtn;
	
	UISprite m_sprHuiCheng;
	
	
	public ETimer m_Timer = new ETimer();
	/// <summary>
	/// Seconds left on the countdown; Update lowers it once a second, and reaching 0 fires
	/// TimeEndCallBack.
	/// </summary>
	int m_TimeSpan = 10;
	
	/// <summary>
	/// This is 0 when the revive item will be used and 1 otherwise. Reset sets it, and every relive
	/// message except ChongKaiFuBen sends it.
	/// </summary>
	byte m_Cost = 1;
	public System.Collections.Generic.List<UISprite> m_PubList  = new System.Collections.Generic.List<UISprite>();
	
	void Start()
    {
        DiedReliveManager.Get().m_Broad = this;
		m_Table = TableManager.Get().GetTableFrom("diedrelive");
		
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
      
        InitValue();
        
        DiedReliveManager.Get().Show(true);
    }
    
    void InitValue()
    {
    	m_lblContent = transform.FindChild("Label").GetComponent<UILabel>();
    	m_lblYuanbao = transform.FindChild("Button(fuhuo)/Label").GetComponent<UILabel>();
    	m_sprJinDan = transform.FindChild("Button(fuhuo)/Sprite (jiuzhuanjindan)").GetComponent<UISprite>();
    	m_sprYuanbao = transform.FindChild("Button(fuhuo)/Sprite (yuanbao)").GetComponent<UISprite>();
    	m_lblDanYaoNum = transform.FindChild("Button(fuhuo)/Label(danyao)").GetComponent<UILabel>();
    	m_sprFuHuo = transform.FindChild("Button(fuhuo)/Sprite (fuhuo)").GetComponent<UISprite>();
	
		m_chongkaiBtn = transform.FindChild("Button(chongkai)").gameObject;
    	m_huichengBtn = transform.FindChild("Button(huicheng)").gameObject;
    	
    	m_sprHuiCheng = m_huichengBtn.transform.FindChild("Sprite (lijihuicheng)").GetComponent<UISprite>();
		
		foreach(UISprite sp in m_PubList)
		{
			sp.atlas = GameUI.Get().m_PubBGAtlas;
		}
		// Entry 0 gets the first colour and entries 1 and 2 the second, so m_PubList needs at
		// least three sprites.
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		for(int i=1;i<3;i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
			
		UILabel tmpLabel = transform.FindChild("BG/Label1").GetComponent<UILabel>();
		tmpLabel.text = GameUI.Get().GetDicText(10602);
		tmpLabel = transform.FindChild("BG/Label2").GetComponent<UILabel>();
		tmpLabel.text = GameUI.Get().GetDicText(10603);
		tmpLabel = transform.FindChild("BG/Label3").GetComponent<UILabel>();
		tmpLabel.text = GameUI.Get().GetDicText(10604);
    }
    
    public void Reset()
    {
    	m_Timer.Stop();
		m_Timer.Start();
		
		m_TimeSpan = 10;
		SetContent();
		
    	// The death count is the row key into the diedrelive table for every column read below.
    	int num = DiedReliveManager.Get().m_iDiedNum;
    	
		int needGold;
		int needitemnum;
		long needitem;
		int times;
    	// Teamwork maps read the teamplayer columns and their own revive limit from globalconf;
    	// all other maps use the standard columns and limit.
    	if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
		    needGold = System.Convert.ToInt32(m_Table.GetIniData(num.ToString(),"teamplayerneedGold"));
		    needitemnum = System.Convert.ToInt32(m_Table.GetIniData(num.ToString(),"teamplayerneedItemNum"));
		    needitem = System.Convert.ToInt64(m_Table.GetIniData(num.ToString(), "teamplayerneedItem"));
		    times = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("Teamworkrelivetime", "Value"));
		}	
		else
		{
		    needGold = System.Convert.ToInt32(m_Table.GetIniData(num.ToString(),"needGold"));
		    needitemnum = System.Convert.ToInt32(m_Table.GetIniData(num.ToString(),"needItemNum"));
		    needitem = System.Convert.ToInt64(m_Table.GetIniData(num.ToString(), "needItem"));
		    times = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("danrenfuhuoTimes", "Value"));
		}

    	bool bHaveItem = false;
		m_Cost = 1;
    	// In guard-war maps the item search is skipped, so bHaveItem stays false and m_Cost stays
    	// 1.
    	if( GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_GUARDWAR )
    	{
	    	for(int i = 0;i < GameMain.m_sGameMain.m_Me.m_ItemList[1].Count;i++)
	    	{
	    		// The search stops at the first stack of the needed item; bHaveItem is set only if
	    		// that stack holds at least needitemnum.
	    		if((GameMain.m_sGameMain.m_Me.m_ItemList[1][i] as Item).attribute_normal.itemNumber == needitem)
	    		{
					if((GameMain.m_sGameMain.m_Me.m_ItemList[1][i] as Item).attribute_normal.count >= needitemnum)
					{
						bHaveItem = true;
						m_Cost = 0;
					}
					break;
	    		}
	    	}
		}
    	
    	// Example: with a limit of 3, deaths 1 to 3 show an item count or a price, while the
    	// fourth shows the fixed text and hides the revive icon.
    	if(num <= times)
    	{
    		if(bHaveItem)
    		{
    			m_sprJinDan.alpha = 1f;
    			
    			m_sprYuanbao.alpha = 0f;
    			m_lblYuanbao.alpha = 0f;
    			m_lblDanYaoNum.alpha = 1f;
    			m_lblDanYaoNum.text = needitemnum + string.Empty;
    		}
    		else
    		{
    			m_sprJinDan.alpha = 0f;
    			m_lblDanYaoNum.alpha = 0f;
    			
    			m_sprYuanbao.alpha = 1f;
    			m_lblYuanbao.alpha = 1f;
				if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
				{
					string tmp = m_Table.GetIniData(num.ToString(), "defenceneedgold");
					m_lblYuanbao.text = string.Empty + tmp;
				}
				else
				{
					m_lblYuanbao.text = string.Empty + needGold;
				}
    		}
    		m_sprFuHuo.alpha = 1f;
    		// The label sits at x -23 when it shows a price, and moves to -52 when it shows the
    		// text in the else branch.
    		m_lblYuanbao.transform.localPosition = new Vector3(-23,0,-3);
    	}
    	else
    	{
    		m_sprFuHuo.alpha = 0f;
    		m_sprJinDan.alpha = 0f;
    		m_lblDanYaoNum.alpha = 0f;
    		
    		m_sprYuanbao.alpha = 0f;
    		m_lblYuanbao.alpha = 1f;
    		m_lblYuanbao.text = GameUI.Get().GetDicText(10237);
    		m_lblYuanbao.transform.localPosition = new Vector3(-52,0,-3);
    	}
    	
    	// Share maps hide both the reopen and return buttons; the four maps checked next hide only
    	// the reopen button.
    	if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
    	{
    		m_chongkaiBtn.SetActiveRecursively(false);
    		m_huichengBtn.SetActiveRecursively(false);
    	}
    	if( GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
    		GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
    		GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
			GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
    	{
    		m_chongkaiBtn.SetActiveRecursively(false);
    	}

    	if(m_sprHuiCheng != null )
    	{
    		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY
    			|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
    		{
    			m_sprHuiCheng.spriteName = "rukoufuhuo";
    		}
    		else
    		{
    			m_sprHuiCheng.spriteName = "lijihuicheng";
    		}
    	}
    }
    
    void Update()
    {
    	// Example: starting at 10, one tick per second reaches 0 after ten seconds, stops the
    	// timer and fires TimeEndCallBack; SetContent still runs afterwards and shows 0.
    	if(m_TimeSpan > 0 && m_Timer.TimePass(1f))
    	{
    		m_TimeSpan--;
    		if(m_TimeSpan == 0)
    		{
    			m_Timer.Stop();
    			TimeEndCallBack();
    		}
    		SetContent();
    	}
    }

	void SetContent()
	{
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY
    			|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
    	{
		    m_lblContent.text = m_TimeSpan + GameUI.Get().GetDicText(26025);
    	}
	    else
	    {
	    	m_lblContent.text = m_TimeSpan + GameUI.Get().GetDicText(26026);
	    }
	}
    //等待界面回调
    private void TimeEndCallBack()
    {
    	// Sky and hell maps return to the door with type 3, all others to town with type 1; both
    	// send m_Cost.
    	DiedReliveManager.Get().Show(false);
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
           GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			GoBackDoor();	
		}
		else
		{
    		GoBackZhuCheng();
    	}
    }
    
	public void GoBackZhuCheng()
	{
		SendMeReliveMsg sendMsg = new SendMeReliveMsg();	
    	sendMsg.m_type = 1;
    	sendMsg.m_Cost = m_Cost;
   	 	sendMsg.Send();
	}
	
	public void GoBackDoor()
	{
		SendMeReliveMsg sendMsg = new SendMeReliveMsg();	
    	sendMsg.m_type = 3;
   		sendMsg.m_Cost = m_Cost;
    	sendMsg.Send();
	}
	
	public void ChongKaiFuBen()
	{
		// Objects are cleared and the partner reset locally before type 2 is sent, and that
		// message carries no m_Cost.
		ObjManager.Get().Clear();
		MainManager.Get().ResetPartner();
		SendMeReliveMsg sendMsg = new SendMeReliveMsg();	
    	sendMsg.m_type = 2;
    	sendMsg.Send();
	}
	
	public void FuHuo()
	{
		SendMeReliveMsg sendMsg = new SendMeReliveMsg();
		// Type 0 is the direct revive and pays in the way Reset chose, item or gold, through
		// m_Cost.
		sendMsg.m_type = 0;
		sendMsg.m_Cost = m_Cost;
		sendMsg.Send();
	}
}
