/*
 * Singleton that asks EUI to load its board on the first Show call, then passes Reset, Refresh and
 * SetTime on to the board once it exists.
 */
using UnityEngine;

public class LeiJiLoginManager : UIBase {

	public LeiJiLoginBoard m_board;
	
	private	static LeiJiLoginManager m_Manager;
	public int m_iFlag;
	public int m_iLastDate;
	
	public static LeiJiLoginManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new LeiJiLoginManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init(){
		
		m_Name = "LeiJiLoginManager";
		m_SrcName = "LeiJiLoginBoard";
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		// The load is requested only once, even when that first call is a hide.
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if(m_board != null){
			m_board.gameObject.SetActiveRecursively(isShow);
			if(isShow){
				m_board.Reset();
			}
		}
	}
	
	public void Refresh()
	{
		if(m_board != null){
			m_board.Refresh();
		}
	}
	
	public void SetTime()
	{
		// SetTime reaches the board only while it is active.
		if (m_board != null && m_board.gameObject.active)
		{
			m_board.SetTime();
		}
	}
	
}
