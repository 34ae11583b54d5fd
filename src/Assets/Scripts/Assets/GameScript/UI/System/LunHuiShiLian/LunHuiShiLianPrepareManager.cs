/*
 * Runs the preparation board of the team instance over the shared LunHuiShiLianData. Server
 * updates set the instance and special states, which decide whether the board is shown.
 * BeginPrepare starts the fight, KickHome handles the ways the player is sent out, and
 * CheckInviteCondition limits how often invites go out, using a timer and an interval from
 * globalconf.
 */
using System;
using UnityEngine;

public class LunHuiShiLianPrepareManager : UIBase
{
	public LunHuiShiLianPrepareBoard m_Board;

	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianPrepareManager m_Manager;

	private ETimer m_etimer = new ETimer();

	private Table m_globalconfTable;

	public static LunHuiShiLianPrepareManager Get()
	{
		if (LunHuiShiLianPrepareManager.m_Manager == null)
		{
			LunHuiShiLianPrepareManager.m_Manager = new LunHuiShiLianPrepareManager();
			LunHuiShiLianPrepareManager.m_Manager.Init();
		}
		return LunHuiShiLianPrepareManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "LunHuiShiLianPrepareManager";
		base.m_SrcName = "LunHuiShiLianPrepareBoard";
		this.m_Data = LunHuiShiLianManager.Get().m_Data;
		this.m_globalconfTable = TableManager.Get().GetTableFrom("globalconf");
		// Read as double and stored as float seconds; UpdateInstanceState reads it again each time
		// the state becomes READY.
		this.m_Data.m_prepareTime = (float)Convert.ToDouble(this.m_globalconfTable.GetIniData("TeamworkPrepareTime", "Value"));
		this.m_Data.sendinviteinterval = Convert.ToInt32(this.m_globalconfTable.GetIniData("duorenfubenyaoqingjiange", "Value"));
	}

	public override void Show(bool isShow)
	{
		base.m_isOpen = isShow;
		if (isShow && !base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(base.m_SrcName);
		}
		if (this.m_Board != null)
		{
			this.m_Board.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				this.m_Board.UpdateUI();
			}
		}
	}

	public void UpdateInstanceState(BP_INSTANCE_STATE temp)
	{
		this.m_Data.m_prepareState = temp;
		// Entering the fight hides the board; every other state shows it, and READY also resets
		// the prepare countdown. The exit button is refreshed in all cases.
		if (this.m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING)
		{
			this.Show(false);
		}
		else
		{
			if (this.m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_READY)
			{
				this.m_Data.m_prepareTime = (float)Convert.ToDouble(this.m_globalconfTable.GetIniData("TeamworkPrepareTime", "Value"));
			}
			this.Show(true);
		}
		MainManager.Get().SetExitBut();
	}

	public void UpdateSpcState(TeamWorkMapSpcState state)
	{
		this.m_Data.m_spcState = state;
		// A special-state change shows the board unless the fight has already started.
		if (this.m_Data.m_prepareState != BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING)
		{
			this.Show(true);
		}
	}

	public void BeginPrepare()
	{
		// Marks START locally right after sending, without waiting for a reply. m_Board is used
		// directly, so the board must already be loaded.
		SeReLHSLBeginFightMsg seReLHSLBeginFightMsg = new SeReLHSLBeginFightMsg();
		seReLHSLBeginFightMsg.Send();
		this.UpdateSpcState(TeamWorkMapSpcState.SPCSTATE_START);
		this.m_Board.UpdateUI();
	}

	public void KickHome(TeamWorkInstaceKickType kicktype)
	{
		// JUSTKICK leaves silently, TIMEISOVER shows a message first, and SUCCESS shows a popup
		// with no close button whose only button calls Exit. Other kick types do nothing.
		switch (kicktype)
		{
		case TeamWorkInstaceKickType.JUSTKICK:
			this.Exit(false);
			break;
		case TeamWorkInstaceKickType.TIMEISOVER:
			ScreenFlowWordMgr.Get().Add(10156);
			this.Exit(false);
			break;
		case TeamWorkInstaceKickType.SUCCESS:
		{
			ScreenFlowWordMgr.Get().Add(10546);
			Deploy deploy = new Deploy();
			deploy.m_needXBtn = false;
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_bIsShowNotNotice = false;
			deploy.m_sCenterNotice = GameUI.Get().GetDicText(10546);
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get().GetDicText(10078);
			deploy.m_Function1 = new Func1(this.Exit);
			Popbox1Manager.Get().Show(deploy, true);
			break;
		}
		}
	}

	private void Exit(bool b = false)
	{
		GameMain.m_sGameMain.RequestChangeScene(8100, false);
	}

	public void CheckInviteCondition()
	{
		// A stopped timer means no invite has been sent yet, so the first one goes out at once.
		// After that, a send needs TimePass to report sendinviteinterval seconds, and Stop then
		// Start restarts the wait. For example, with an interval of 30, an earlier click only
		// shows message 10583.
		if (this.m_etimer.m_IsStop)
		{
			this.SendInvite();
			this.m_etimer.Start();
		}
		else if (this.m_etimer.TimePass((float)this.m_Data.sendinviteinterval))
		{
			this.SendInvite();
			this.m_etimer.Stop();
			this.m_etimer.Start();
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(10583);
		}
	}

	private void SendInvite()
	{
		ScreenFlowWordMgr.Get().Add(10580);
		SeReLHSLInviteInfoMsg seReLHSLInviteInfoMsg = new SeReLHSLInviteInfoMsg();
		seReLHSLInviteInfoMsg.Send();
	}
}
