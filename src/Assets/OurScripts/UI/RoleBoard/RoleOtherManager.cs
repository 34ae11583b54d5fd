/*
 * Singleton manager for the board that shows another player's role data. It follows the same
 * load-once, activate and Reset pattern as the role board. Show(DataGeneral) pushes one general's
 * data into the board, but only while the board is visible. The parameterless Show toggles the
 * board, or opens it when it is not loaded yet.
 */
using UnityEngine;
using System.Collections;

public class RoleOtherManager : UIBase 
{
	static RoleOtherManager m_Manager=null;
	
	public RoleOtherBroad	m_Broad;
	public int				m_TeamPower=0;
	public System.Collections.ArrayList m_TroopsSmipleData = new System.Collections.ArrayList();

	public static RoleOtherManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new RoleOtherManager ();
		}
		return m_Manager;
	}

	// 构造函数
	public override void Init ()
	{
		m_Name = "RoleOtherManager";
		m_SrcName = "RoleOtherBroad";
		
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
		}
		if(m_Broad!=null)
		{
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
	public void Show(DataGeneral data)
	{
		if(m_Broad!=null)
		{
			// Data sent while the board is hidden or unloaded is dropped, not stored for later.
			if(m_Broad.gameObject.active)
			{
				// A general id of 0 is passed as -1 to SetSelectData; any other id is passed
				// through unchanged.
				int id = (data.m_iGeneralId==0) ? -1 :data.m_iGeneralId;
				m_Broad.m_data=data;
				m_Broad.SetSelectData(id);
			}
		}
	
	}
}
