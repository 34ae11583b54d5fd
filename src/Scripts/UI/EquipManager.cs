/*
 * Singleton manager for the equipment board. Besides toggling the board, it tracks a continuous
 * strengthening mode whose flag, counter, collider and resend timer are kept in step by one
 * property setter.
 */
using UnityEngine;

public class EquipManager : UIBase
{
	static private EquipManager m_Manager;
	
	public EquipBroad m_EquipBroad;
	
	public int m_ShowSceneType;
	
	public bool m_DontShowTip = false;

	public int m_VipPassLevel;

	public ETimer m_ContinueSendMsgSpaceTimer;

	public BoxCollider m_BoxCollider;

	bool isContinueSendQiangHuaMsg = false;

	public bool m_IsContinueSendQiangHuaMsg

	{
		get {
			// Reading the flag once the counter exceeds 9 switches the mode off through the
			// setter, which also zeroes the counter and stops the timer.
			if (m_ContinueQiangHuaNum > 9)
			{
				m_IsContinueSendQiangHuaMsg = false;
			}
			return isContinueSendQiangHuaMsg;
		}
		set {
			// Every assignment, even of the same value, resets the counter and restarts or stops
			// the shared timer. The collider is enabled only while the mode is on.
			isContinueSendQiangHuaMsg = value;
			m_ContinueQiangHuaNum = 0;
			if(m_BoxCollider != null)
			{
				m_BoxCollider.enabled = isContinueSendQiangHuaMsg;
			}
			Get().m_ContinueSendMsgSpaceTimer.Reset();
			if (isContinueSendQiangHuaMsg)
				Get().m_ContinueSendMsgSpaceTimer.Start();
			else
				Get().m_ContinueSendMsgSpaceTimer.Stop();
		}
	}

	public int m_ContinueQiangHuaNum;

	public static EquipManager Get()
	{
		if( m_Manager == null )
		{
			m_Manager = new EquipManager();
		}

		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "EquipManager";
		m_SrcName = "EquipBroad";		//层级结构属性
		m_ContinueSendMsgSpaceTimer = new ETimer();
	}
	
	public override void Show( bool isShow )
	{ 
		m_isOpen = isShow;
		
		if( !m_is_SendLoad )
		{			
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
			m_ShowSceneType = 0;
			m_VipPassLevel = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("freeEqpUpdDiscountVIPLv", "Value"));
        }
		
		if (m_EquipBroad != null)
		{
			m_EquipBroad.gameObject.SetActiveRecursively( isShow );
			
			m_IsContinueSendQiangHuaMsg = false;
			if(isShow)
			{
				m_EquipBroad.ShowScene();
			}
		}
	}
}
