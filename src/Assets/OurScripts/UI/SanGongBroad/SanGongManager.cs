/*
 * Singleton manager for the SanGong board, which opens with a chosen partner. SetFriendId checks
 * the player's general dictionary before storing the partner index and showing. On first show, it
 * reads a cost item id from the global config table and requests the prefab load. Showing hides
 * the general board's info panel, and hiding restores that panel when the general manager is open.
 */
using UnityEngine;

public class SanGongManager : UIBase {
	static SanGongManager m_Manager=null;
	
	public SanGongBroad	m_SanGongBroad;
	public int m_LeftHuoBanIndex=0;
	public int m_CostItemId=0;	
	public static SanGongManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new SanGongManager ();
		}
		return m_Manager;
	}
	
	// 构造函数
	public override void Init ()
	{
		m_Name = "SanGongManager";
		m_SrcName = "SanGongBroad";
	}
	
	// 界面显示
	public override void Show (bool isShow)
	{
		m_isOpen=isShow;
		// 加载界面
		if (!m_is_SendLoad)
		{
			// Reads the "Description" column of the "HunTianDanPrice" row as an integer.
			// Convert.ToInt32 throws on non-numeric text, and this runs only once, before the
			// load.
			m_CostItemId=System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("HunTianDanPrice","Description"));			
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_SanGongBroad!=null)
		{
			m_SanGongBroad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// Opening replaces the general board's info panel; s_iCurTag is set to 2 only when
				// that board exists.
				m_SanGongBroad.ShowMainScene();
				if(GeneralManager.Get().m_Broad!=null)
				{
					GeneralManager.Get().m_Broad.ShowInfoPanel(false,EM_GENERALTAG.TAG_GENERAL);
					GeneralBroad.s_iCurTag = 2;
				}
			}
			else
			{
				// Restores the info panel when the general manager is marked open.
				if(GeneralManager.Get().m_isOpen)
				{
					GeneralManager.Get().m_Broad.ShowInfoPanel(true,EM_GENERALTAG.TAG_GENERAL);

				}
			}
		}
	}
	public override void Show ()
	{
		if(m_SanGongBroad==null)
		{
			Show(true);
		}
		else
		{
			bool state=m_SanGongBroad.gameObject.active;
			Show(!state);
		}
	}
	
	public void SetFriendId(int id)
	{
		// The checks run in order: an unknown id, or a level of 1 or below, shows flow word 25011;
		// a general with m_byIsArrange equal to 1 shows 25012. Only a general that passes all
		// three checks is stored and shown.
		if(!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(id))
		{
			ScreenFlowWordMgr.Get().Add(25011);
			return;
		}
		if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[id].m_i16CurLevel<=1)
		{
			ScreenFlowWordMgr.Get().Add(25011);
			return;
		}
		if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[id].m_byIsArrange==1)
		{
			ScreenFlowWordMgr.Get().Add(25012);
			return;
		}
		m_LeftHuoBanIndex=id;
		Show(true);
	}
	
}
