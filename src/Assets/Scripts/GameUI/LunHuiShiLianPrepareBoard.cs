/*
 * Shows the preparation screen for a team-trial instance, driven by LunHuiShiLianPrepareManager's
 * shared data. UpdateUI chooses which object groups and tip text to show from m_prepareState
 * combined with m_spcState. Update runs the countdown only while the countdown label is active. It
 * subtracts frame time from the shared m_prepareTime and rewrites the label every 0.5 seconds. In
 * the fighting state the countdown stops and the manager is told to hide the board.
 */
using UnityEngine;

public class LunHuiShiLianPrepareBoard : MonoBehaviour {
	public GameObject m_startObj;
	public GameObject m_inviteObj;
	public GameObject PrepareObjs;
	public UILabel m_daojishiLabel;
	public UILabel m_tipsLabel;
	public UISprite m_daojishiSprite;
	public UILabel m_inviteLabel;
	private ETimer eTimer					= new ETimer();
	private float interval					= 0.5f;
	
	// Use this for initialization
	void Start () {
		LunHuiShiLianPrepareManager.Get().m_Board			= this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianPrepareManager.Get());
		
		SetFont();
		UpdateUI();
		// After the invite text is set, the board's BoxCollider is moved to its own origin and
		// given zero size, so it takes up no area for collider hits.
		m_inviteLabel.text					= GameUI.Get().GetDicText(10585);
		(transform.collider as BoxCollider).center = new Vector3(0,0,0);
		(transform.collider as BoxCollider).size = new Vector3(0,0,0);
	}
	void SetFont() {
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont,
										 SendMessageOptions.DontRequireReceiver);
	}
	public void UpdateUI()
	{
		switch (LunHuiShiLianPrepareManager.Get().m_Data.m_prepareState)
		{
		case BP_INSTANCE_STATE.INSTANCESTATE_NORMAL:
		{
			// In the normal state only SPCSTATE_PREPARE and SPCSTATE_START change any objects. Any
			// other substate just clears the tip.
			if (LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_PREPARE)
			{
				PrepareObjs.SetActiveRecursively(false);
				m_startObj.SetActiveRecursively(true);
				m_inviteObj.SetActiveRecursively(true);
				m_tipsLabel.text					= GameUI.Get().GetDicText(26058);
			}
			else if (LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_START)
			{
				PrepareObjs.SetActiveRecursively(true);
				m_startObj.SetActiveRecursively(false);
				m_inviteObj.SetActiveRecursively(true);
				// Hiding the countdown label here also stops Update from decrementing
				// m_prepareTime.
				m_daojishiLabel.gameObject.active		= false;
				m_daojishiSprite.gameObject.active		= false;
				m_tipsLabel.text						= GameUI.Get().GetDicText(26059);
			}
			else
			{
				m_tipsLabel.text = string.Empty;
			}
		}
			break;
		case BP_INSTANCE_STATE.INSTANCESTATE_READY:
		{
			if (LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_PREPARE)
			{
				PrepareObjs.SetActiveRecursively(false);
				m_startObj.SetActiveRecursively(true);
				m_inviteObj.SetActiveRecursively(false);
				// Showing the countdown label here makes Update start counting m_prepareTime down.
				m_daojishiLabel.gameObject.active		= true;
				m_daojishiSprite.gameObject.active		= true;
				m_tipsLabel.text						= GameUI.Get().GetDicText(26060);
			}
			else if (LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_START)
			{
				PrepareObjs.SetActiveRecursively(true);
				m_startObj.SetActiveRecursively(false);
				m_inviteObj.SetActiveRecursively(false);
				m_tipsLabel.text						= GameUI.Get().GetDicText(26059);
			}
			else
			{
				m_tipsLabel.text = string.Empty;
			}
			// The timer is started in the ready state whichever substate applies.
			eTimer.Start();
		}
			break;
		case BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING:
		{
			m_daojishiLabel.text				= string.Empty;
			m_tipsLabel.text					= string.Empty;
			eTimer.Stop();
			
			// Ending the preparation hides the board through the manager.
			LunHuiShiLianPrepareManager.Get().Show(false);
		}
			break;
		}
	}
	void Update()
	{
		if (m_daojishiLabel.gameObject.active)
		{
			// m_prepareTime lives in the manager's data, so the countdown carries on from wherever
			// it was left. Once it reaches zero the label is cleared and the timer stopped.
			LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime -= Time.deltaTime;
			if (LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime <= 0)
			{
				m_daojishiLabel.text				= string.Empty;
				eTimer.Stop();
			}
			if (eTimer.TimePass(interval))
			{
				eTimer.Stop();
				// Shows the whole seconds left, truncated toward zero, so 3.7 shows "3" and -0.4
				// shows "0".
				m_daojishiLabel.text				= ((int)LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime).ToString();
				eTimer.Start();
			}
		}
	}
}
