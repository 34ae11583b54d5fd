/*
 * Singleton manager for the DingHaiShenZhen board. Show loads the board asset on its first call;
 * when it shows an already loaded board, it scales the activity panel to one and the award panel
 * to zero.
 */
using UnityEngine;

public class DingHaiShenZhenManager : UIBase
{
	static private DingHaiShenZhenManager m_Manager;
	
	public DingHaiShenZhenBroad m_Broad;
	
	public DingHaiShenZhenData[] m_ActivityData;
	public int m_ActivityCount;
	public int m_AwardSceneIndex;
	
	int GetedNeedleIndex = -1;
	/// <summary>
	/// Setting this also refreshes the board's get-needle button when the board exists, so callers
	/// need no separate redraw; the value starts at -1.
	/// </summary>
	public int m_GetedNeedleIndex{
		get{
			return GetedNeedleIndex;
		}
		set
		{
			GetedNeedleIndex = value;
			if(m_Broad != null)
			{
				m_Broad.SetCanGetNeedleButtonState(GetedNeedleIndex);
			}
		}
	}

	public static DingHaiShenZhenManager Get()
	{
		if( m_Manager == null )
		{
			m_Manager = new DingHaiShenZhenManager();
			m_Manager.Init();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "DingHaiShenZhenManager";
		m_SrcName = "DingHaiShenZhenBroad";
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
				m_Broad.m_ActivityInfoPanel.localScale = Vector3.one;
				m_Broad.m_AwardInfoPanel.localScale = Vector3.zero;
			}
		}
	}
}
