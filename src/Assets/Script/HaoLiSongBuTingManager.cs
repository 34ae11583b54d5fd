/*
 * Opens and closes the board behind a global switch, requesting its asset once and resetting it on
 * each open.
 */
using UnityEngine;


public class HaoLiSongBuTingManager : UIBase
{
	static private HaoLiSongBuTingManager m_Manager;
	public HaoLiSongBuTingBoard m_Broad = null;

	public static HaoLiSongBuTingManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new HaoLiSongBuTingManager();
			m_Manager.Init();
		}
		
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "HaoLiSongBuTingManager";
		m_SrcName = "HaoLiSongBuTingBoard";
		new PriorityUI(this,PriorityType.PRIOR_HAOLISONGBUTING,WeightType.WEIGHT_ONE,true);
	}
	
	public override void Show(bool isShow)
	{
		// With the switch off, every call returns here, so no priority is registered and no load
		// is requested.
		if(UISwitch.m_haoliSwitch == false)
		{
			return;
		}
		
		PrioritySet(isShow);
		
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if(m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				m_Broad.Reset();
			}
		}
	}
}
