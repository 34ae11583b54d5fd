/*
 * Shows the equipment effect board. Through SetDataShow it places a marker at the lowest quality
 * found in the first four equipment slots, taken from the hero selected on the role board, or from
 * the player's own list when the selection is -1.
 */
using System.Collections;
using UnityEngine;

public class EquipEffectManager : UIBase
{
	static private EquipEffectManager m_Manager;
	
	public EquipEffectBroad m_Broad;
	
	public float[] m_TipLabelY;
	
	public Transform m_SelectPanel;
	
	public static EquipEffectManager Get()
	{
		if( m_Manager == null )
		{
			m_Manager = new EquipEffectManager();
			m_Manager.Init();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "EquipEffectManager";
		
		m_SrcName = "EquipEffectBroad";		//层级结构属性
	}
	
	public override void Show( bool isShow )
	{
		m_isOpen = isShow;
		
		if( !m_is_SendLoad )
		{			
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
        }
		
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively( isShow );
			if(isShow)
			{
				SetDataShow();
			}
		}
	}
	
	public void SetDataShow()
	{
		if(RoleManager.Get().m_Broad != null)
		{
			ArrayList m_EquipList;
			if(RoleManager.Get().m_Broad.m_iCurSelRoleId == -1)
			{
				m_EquipList = GameMain.m_sGameMain.m_Me.m_ItemList[0];
			}
			else
			{
				m_EquipList = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[RoleManager.Get().m_Broad.m_iCurSelRoleId].m_EquipList;
			}
			int m_CurMinQuality = 8;
			for(int i = 0; i <4 ; i++)
			{
				m_CurMinQuality = Mathf.Min(m_CurMinQuality,(int)(m_EquipList[i] as Item).attribute_normal.itemQuality);
			}
			
			// The minimum starts capped at 8. A minimum of 3 or more picks m_TipLabelY[min - 3] as
			// the marker height, so a minimum of 5 uses index 2. Anything below 3 hides the marker
			// by scaling it to zero.
			if(m_CurMinQuality >= 3)
			{
				Vector3 m_CurLocalPos = m_SelectPanel.transform.localPosition;
				m_CurLocalPos.y = m_TipLabelY[m_CurMinQuality - 3];
				m_SelectPanel.transform.localPosition = m_CurLocalPos;
				m_SelectPanel.transform.localScale = Vector3.one;
			}
			else
			{
				m_SelectPanel.transform.localScale = Vector3.zero;
			}
		}
	}
}
