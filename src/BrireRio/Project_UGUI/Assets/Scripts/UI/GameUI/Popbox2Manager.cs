/*
 * Follows the same popup flow as Popbox1Manager for Popbox2Broad. A Deploy is stored and the board
 * is loaded once. On show, the Deploy is applied and the local position set to (0, 0, -200); on
 * hide, false is passed to ForbidOtherOperate.
 */
using UnityEngine;

public class Popbox2Manager : UIBase
{
	/// <summary>
	/// The instance field is public here, unlike in Popbox1Manager.
	/// </summary>
	public static Popbox2Manager m_Manager;
	public Popbox2Broad m_broad;
	private Deploy m_dep;
	private Vector3 pos = new Vector3 (0, 0, -200);
	
	public static Popbox2Manager Get ()
	{
		if (m_Manager == null) {
			m_Manager = new Popbox2Manager ();
		}
		return m_Manager;
	}
	
	public override void Init ()
	{
		m_Name = "Popbox2Manager";
		m_SrcName = "Popbox2Broad";
	}
	
	public override void Show (bool isShow)
	{
		if (!m_is_SendLoad) {
			m_is_SendLoad = true;
			EUI.Get ().Load (m_SrcName);
		}
		
		if (m_broad != null) {
			m_broad.gameObject.SetActiveRecursively (isShow);
			if (isShow) {
				m_broad.Sets (m_dep);
				m_broad.transform.localPosition = pos;
			} else {
				m_broad.ForbidOtherOperate(false);
			}
			
		}
	}
	
	
	public void Show (Deploy deploy, bool isShow = true)
	{
		m_dep = deploy;
		Show (isShow);
	}
}
