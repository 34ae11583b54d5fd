/*
 * Singleton manager for the FaBao selection board. Show loads the asset once, sets the board's
 * active state, refreshes its display and equip page when showing, and passes the same flag to
 * ForbidOperate.ForbidOtherOperate.
 */
using UnityEngine;

public class FaBaoSelectManager : UIBase
{
	static private FaBaoSelectManager m_Manager;
	
	public FaBaoSelectBroad m_FaBaoSelectBroad;
	     
	public int m_LeftHuoBanIndex;

	public static FaBaoSelectManager Get()
	{
		if( m_Manager == null )
		{
			m_Manager = new FaBaoSelectManager();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "FaBaoSelectManager";
		m_SrcName = "FaBaoSelectBroad";		//层级结构属性
	}
	
	public override void Show( bool isShow )
	{
		m_isOpen = isShow;
		if( !m_is_SendLoad )
		{			
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
        }
		
		if (m_FaBaoSelectBroad != null)
		{
			m_FaBaoSelectBroad.gameObject.SetActiveRecursively( isShow );
			if (isShow) {
				m_FaBaoSelectBroad.UpdateShow();
				m_FaBaoSelectBroad.SetEquipPageId();
			}
			ForbidOperate.Get().ForbidOtherOperate(m_FaBaoSelectBroad.gameObject, isShow, false);
		}
	}
	
	public override void Show()
	{
		
		// With no board yet this requests a show, which triggers the load; otherwise it flips the
		// board's current active state.
		if(m_FaBaoSelectBroad == null)
		{
			Show(true);
		}
		else
		{
			bool m_CurShowFlag = m_FaBaoSelectBroad.gameObject.active;
			Show(!m_CurShowFlag);
		}
	}
}
