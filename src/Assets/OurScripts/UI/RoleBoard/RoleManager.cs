/*
 * Singleton manager for the role board. Show loads the prefab once and, on that first load, also
 * shows the equipment manager. When the board exists, it activates it and calls Reset on show. The
 * parameterless Show toggles visibility, or opens the board when it is not loaded. ShowByTag
 * stores the requested tag before showing. OpenSkillUI forwards a partner id only while the board
 * is visible.
 */
using UnityEngine;

public class RoleManager : UIBase {
	static RoleManager m_Manager=null;
	
	public RoleBroad		m_Broad;
	public RoleBroad.EM_TAG	m_CurTag;
	
	
	public static RoleManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new RoleManager ();
		}
		return m_Manager;
	}
	
	// 构造函数
	public override void Init ()
	{
		m_Name = "RoleManager";
		m_SrcName = "RoleBroad";
		
		new PriorityUI (this,PriorityType.PRIOR_ROLE,WeightType.WEIGHT_ONE,true);
	}
	
	// 界面显示
	public override void Show (bool isShow)
	{
		PrioritySet (isShow);
		
		// 加载界面
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
			EquipManager.Get().Show(true);
		}
		if(m_Broad!=null)
		{
			// Runs on every call once the board exists, whether showing or hiding. Model texture
			// state is switched below regardless of whether the board has loaded.
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				m_Broad.Reset();				
			}
		}
		AthleticsHonourManager.Get().ChangeModelTextureState(isShow);
	}
	public override void Show ()
	{
		if(m_Broad==null)
		{
			Show(true);
		}
		else
		{
			bool state=m_Broad.gameObject.active;
			Show(!state);
		}
	}
	public void ShowByTag(RoleBroad.EM_TAG tag=RoleBroad.EM_TAG.TAG_QiangHua)
	{
		// The tag is stored before Show, so it is already set when Reset runs.
		m_CurTag = tag;
		Show(true);

	}
	public void OpenSkillUI(int partnerid)
	{
		if(m_Broad!=null&&m_Broad.gameObject.active)
		{
			m_Broad.OpenSkillUI(partnerid);
		}
	}
}
