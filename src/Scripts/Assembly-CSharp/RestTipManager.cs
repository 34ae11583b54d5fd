/*
 * Lazily created singleton that loads the rest-tip board once and, each time the board is shown,
 * sets a no-expend reward type before showing the scene.
 */
using UnityEngine;

public class RestTipManager : UIBase
{
	private static RestTipManager m_Instance;
	public int m_sourceNum = -1;
	public RestTipBroad m_Broad;
	
	public static RestTipManager Get()
	{
		if (m_Instance == null)
		{
			m_Instance = new RestTipManager();
			m_Instance.Init();
		}
		return m_Instance;
	}

	public override void Init()
	{
		m_Name		= "RestTipManager";
		m_SrcName	= "RestTipBroad";
	}	
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if(!m_is_SendLoad){
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				m_Broad.m_RewardType = ZazenAwardType.ZAZENAWARDTYPE_NOEXPEND;
				m_Broad.ShowScene();	
			}
		}
		if(isShow == false){
			// -1 is the starting value, restored on every hide.
			m_sourceNum = -1;
		}
		
	}
}
