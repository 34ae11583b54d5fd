/*
 * Runs the repeating-task panel. Init reads three limits from globalconf and starts a one-second
 * timer. Update counts m_remainTime down and queries the server again at zero. Player actions
 * (accept, pay-to-finish, paid refresh, give up) are checked against level, limits and yuanbao
 * before a message is sent. Server updates come in through SetLoopTaskState and UpdateFinishCount,
 * which resync the panel, the tracking entry and the NPC marker. m_loopTaskList holds offered
 * tasks with their states, and entries of m_yijieTaskList whose taskType is 5 count as the
 * player's loop tasks.
 */
using System;
using UnityEngine;

public class LoopTaskManager : UIBase
{
	private static LoopTaskManager m_Manager;

	public LoopTaskBroad m_lptBroad;

	public LoopTaskData m_lptData;

	private ObjMonster m_xunhuanNPC;

	/// <summary>
	/// Started in Init; with refreshinterval at 1, Update decrements the countdown about once per
	/// second.
	/// </summary>
	private ETimer m_eTimer = new ETimer();

	private float refreshinterval = 1f;

	/// <summary>
	/// Unlike the other managers, Get does not call Init, so m_lptData and the limits stay unset
	/// until Init is called.
	/// </summary>
	public static LoopTaskManager Get()
	{
		if (LoopTaskManager.m_Manager == null)
		{
			LoopTaskManager.m_Manager = new LoopTaskManager();
		}
		return LoopTaskManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "LoopTaskManager";
		base.m_SrcName = "LoopTaskBroad";
		this.m_lptData = new LoopTaskData();
		// Registers this UI with the priority system; Show uses PrioritySet instead of setting
		// m_isOpen directly.
		new PriorityUI(this, PriorityType.PRIOR_LOOPTASK, WeightType.WEIGHT_ONE, true);
		this.m_eTimer.Start();
		Table tableFrom = TableManager.Get().GetTableFrom("globalconf");
		// Convert.ToInt32 throws on a non-numeric table value, so a bad config entry fails Init.
		this.m_lptData.m_finishLimit = Convert.ToInt32(tableFrom.GetIniData("RefreshCycleTaskLimit", "Value"));
		this.m_lptData.m_freerefreshvip = Convert.ToInt32(tableFrom.GetIniData("mianfeishuaxinfubendengji", "Value"));
		this.m_lptData.m_acceptLevel = Convert.ToInt32(tableFrom.GetIniData("openxunhuanrenwu", "Value"));
	}

	public override void Show(bool isShow)
	{
		this.PrioritySet(isShow);
		// The load is requested on the first call even when that call hides the panel.
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(base.m_SrcName);
		}
		if (this.m_lptBroad != null)
		{
			this.m_lptBroad.gameObject.SetActiveRecursively(isShow);
			this.m_lptBroad.transform.localPosition = Vector3.zero;
			// Set true whenever the board exists, even on hide; OpenLoopTask uses it to reuse
			// cached data instead of querying.
			this.m_lptData.m_isopened = true;
			if (isShow)
			{
				this.m_lptBroad.InitClose();
				this.UpdateAll();
			}
		}
	}

	public override void Update()
	{
		// The timer is checked only while the countdown is positive. For example, with
		// m_remainTime at 3, three one-second ticks reach 0, and a query is sent only if the board
		// is visible then.
		if (this.m_lptData.m_remainTime > 0 && this.m_eTimer.TimePass((float)this.refreshinterval))
		{
			this.m_lptData.m_remainTime--;
			if (this.m_lptData.m_remainTime == 0 && this.m_lptBroad.gameObject.active)
			{
				SendQueryLoopTaskMsg sendQueryLoopTaskMsg = new SendQueryLoopTaskMsg();
				sendQueryLoopTaskMsg.Send();
			}
		}
	}

	public void OpenLoopTask()
	{
		if (GameMain.m_sGameMain.m_Me.GetLevel() < this.m_lptData.m_acceptLevel)
		{
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12514), this.m_lptData.m_acceptLevel), 0);
			return;
		}
		// Reduces to: query if the panel was never opened or the countdown has run out; otherwise
		// reopen with the cached data.
		if (!this.m_lptData.m_isopened || (this.m_lptData.m_isopened && this.m_lptData.m_remainTime <= 0))
		{
			SendQueryLoopTaskMsg sendQueryLoopTaskMsg = new SendQueryLoopTaskMsg();
			sendQueryLoopTaskMsg.Send();
		}
		this.Show(true);
	}

	public void YuanBaoFinish()
	{
		if (this.GetUndoneLoopTaskCount() == 0)
		{
			ScreenFlowWordMgr.Get().Add(12515);
			return;
		}
		if (this.m_lptBroad != null)
		{
			// Total cost is the per-task cost times the number of state-3 loop tasks, e.g. 10 × 3
			// = 30 yuanbao.
			this.m_lptBroad.NoticeLabel.text = string.Format(GameUI.Get().GetDicText(12516), this.m_lptData.m_ybfinishcost * this.GetUndoneLoopTaskCount());
			// Points the notice button's functionName at the matching confirm method;
			// YuanBaoRefresh uses the same notice object.
			this.m_lptBroad.NoticeBtn.functionName = "ConfirmYBFinish";
			this.m_lptBroad.NoticeObj.SetActiveRecursively(true);
			ForbidOperate.Get().ForbidOtherOperate(this.m_lptBroad.NoticeObj, true, false);
		}
	}

	public void ConfirmYBFinish()
	{
		// The balance is checked again at confirm time against the current undone count.
		if (GameMain.m_sGameMain.m_Me.GetYuanBao() < this.m_lptData.m_ybfinishcost * this.GetUndoneLoopTaskCount())
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
			return;
		}
		SendQueryFinishLoopTaskMsg sendQueryFinishLoopTaskMsg = new SendQueryFinishLoopTaskMsg();
		sendQueryFinishLoopTaskMsg.Send();
		// Recorded after sending, from WindowTaskManager's current loop task id.
		this.m_lptData.m_yuanbaofinishtaskid = WindowTaskManager.Get().GetLoopTaskId();
	}

	public void YuanBaoRefresh()
	{
		// VIP at or above the configured level refreshes for free, with no confirm step.
		if (GameMain.m_sGameMain.m_Me.GetVipLv() >= this.m_lptData.m_freerefreshvip)
		{
			SendQueryNewLoopTaskMsg sendQueryNewLoopTaskMsg = new SendQueryNewLoopTaskMsg();
			sendQueryNewLoopTaskMsg.Send();
			return;
		}
		if (this.m_lptBroad != null)
		{
			this.m_lptBroad.NoticeLabel.text = string.Format(GameUI.Get().GetDicText(12517), this.m_lptData.m_ybrefreshcost);
			this.m_lptBroad.NoticeBtn.functionName = "ConfirmYBRefresh";
			this.m_lptBroad.NoticeObj.SetActiveRecursively(true);
			ForbidOperate.Get().ForbidOtherOperate(this.m_lptBroad.NoticeObj, true, false);
		}
	}

	public void ConfirmYBRefresh()
	{
		if (GameMain.m_sGameMain.m_Me.GetYuanBao() < this.m_lptData.m_ybrefreshcost)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
			return;
		}
		SendQueryNewLoopTaskMsg sendQueryNewLoopTaskMsg = new SendQueryNewLoopTaskMsg();
		sendQueryNewLoopTaskMsg.Send();
	}

	public void AcceptLoopTask(int lptaskid)
	{
		for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Count; i++)
		{
			if (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_loopTaskID == lptaskid)
			{
				// Only the first entry with a matching id is examined. States 3, 4 and 5 end here;
				// any other state, or no match at all, falls through to the limit checks and the
				// accept message.
				switch (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_taskState)
				{
				case 3:
					this.YuanBaoFinish();
					return;
				case 4:
					WindowTaskManager.Get().GetPrize(lptaskid);
					return;
				case 5:
					ScreenFlowWordMgr.Get().Add(12518);
					return;
				}
				break;
			}
		}
		// The daily finish limit is checked first, then the number of loop tasks held against
		// m_acceptLimit.
		if (this.m_lptData.m_finishedCount >= this.m_lptData.m_finishLimit)
		{
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10123), this.m_lptData.m_finishLimit), 0);
			return;
		}
		if (this.GetLoopTaskCount() >= this.m_lptData.m_acceptLimit)
		{
			ScreenFlowWordMgr.Get().Add(12519);
			return;
		}
		SendAcceptLoopTaskMsg sendAcceptLoopTaskMsg = new SendAcceptLoopTaskMsg();
		sendAcceptLoopTaskMsg.taskid = lptaskid;
		sendAcceptLoopTaskMsg.Send();
	}

	public void GiveupLPTask()
	{
		if (this.GetLoopTaskCount() == 0)
		{
			ScreenFlowWordMgr.Get().Add(12515);
			return;
		}
		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = GameUI.Get().GetDicText(12522);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
		deploy.m_Function2 = new Func2(this.ConfirmGiveupLPTask);
		Popbox2Manager.Get().Show(deploy, true);
	}

	/// <summary>
	/// Gives up only the first taskType 5 entry; the bool is the ignored popup-callback argument.
	/// </summary>
	private void ConfirmGiveupLPTask(bool b)
	{
		for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
			{
				TaskGiveUpMsg taskGiveUpMsg = new TaskGiveUpMsg();
				taskGiveUpMsg.taskID = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID;
				taskGiveUpMsg.Send();
				break;
			}
		}
	}

	public void UpdateAll()
	{
		if (this.m_lptBroad != null)
		{
			for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Count; i++)
			{
				// Entries with id 0 are skipped. Index i is reused in m_lptDetailList, so that
				// list must have at least as many slots as m_loopTaskList, in the same order.
				if (GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i].m_loopTaskID != 0)
				{
					this.m_lptData.m_lptDetailList[i].m_lptAttr = GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList[i];
					this.UpdateLoopTaskUI(this.m_lptData.m_lptDetailList[i].m_lptAttr.m_loopTaskID, this.m_lptData.m_lptDetailList[i].m_lptAttr.m_taskQuality);
				}
			}
		}
	}

	public void UpdateLoopTaskUI(int taskid, int quality = 0)
	{
		if (this.m_lptBroad != null)
		{
			this.m_lptBroad.UpdateLoopTaskView(taskid, quality);
		}
	}

	public int GetLoopTaskCount()
	{
		int num = 0;
		for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
			{
				num++;
			}
		}
		return num;
	}

	public int GetUndoneLoopTaskCount()
	{
		int num = 0;
		for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
		{
			// Undone means a loop task (type 5) whose taskState is 3, the same state
			// AcceptLoopTask routes to pay-to-finish.
			if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5 && GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskState == 3)
			{
				num++;
			}
		}
		return num;
	}

	public void SetLoopTaskState(int taskid, int taskstate)
	{
		foreach (LoopTaskAttr current in GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList)
		{
			if (current.m_loopTaskID == taskid)
			{
				// Only the first matching id is updated. The panel, tracking entry and NPC marker
				// are then refreshed; null keeps the stored NPC.
				current.m_taskState = taskstate;
				this.UpdateAll();
				this.CheckLoopTaskState();
				this.XunHuanNpcState(null);
				break;
			}
		}
	}

	public void UpdateFinishCount(int finishcount)
	{
		this.m_lptData.m_finishedCount = finishcount;
		this.CheckLoopTaskState();
	}

	public void XunHuanNpcState(ObjMonster obj = null)
	{
		// A non-null obj replaces the stored NPC, which later calls with null keep reusing.
		if (obj != null)
		{
			this.m_xunhuanNPC = obj;
		}
		if (this.m_xunhuanNPC != null)
		{
			// The marker is cleared when the level is too low, the accept limit is reached or the
			// finish limit is reached; otherwise it shows TAN.
			if (GameMain.m_sGameMain.m_Me.GetLevel() < this.m_lptData.m_acceptLevel)
			{
				this.m_xunhuanNPC.TaskEffect(TaskEffectType.NULL);
				return;
			}
			if (this.GetLoopTaskCount() >= this.m_lptData.m_acceptLimit)
			{
				this.m_xunhuanNPC.TaskEffect(TaskEffectType.NULL);
				return;
			}
			if (this.m_lptData.m_finishedCount >= this.m_lptData.m_finishLimit)
			{
				this.m_xunhuanNPC.TaskEffect(TaskEffectType.NULL);
				return;
			}
			this.m_xunhuanNPC.TaskEffect(TaskEffectType.TAN);
		}
	}

	public void CheckLoopTaskState()
	{
		// Does nothing until the tracking board exists or while the player is below the accept
		// level.
		if (ZhuizongManager.Get().m_zzBroad != null)
		{
			if (GameMain.m_sGameMain.m_Me.GetLevel() < this.m_lptData.m_acceptLevel)
			{
				return;
			}
			if (this.m_lptData.m_finishedCount >= this.m_lptData.m_finishLimit)
			{
				ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
				return;
			}
			// Held plus finished tasks can already fill the cap. For example, with limit 20, 18
			// finished and 2 held, the tracking entry is removed.
			if (this.GetLoopTaskCount() + this.m_lptData.m_finishedCount >= this.m_lptData.m_finishLimit)
			{
				ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
				return;
			}
			bool flag = false;
			// The scan stops at whichever comes first: the tracked first task (nothing to do) or
			// any loop task (no add). The entry is added only when neither is found.
			for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
			{
				if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID == WindowTaskManager.Get().firstXunHuanTask)
				{
					return;
				}
				if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				ZhuizongManager.Get().AddYijieZZ(WindowTaskManager.Get().firstXunHuanTask);
			}
		}
	}

	public void SetRefreshLabel()
	{
		if (this.m_lptBroad != null)
		{
			this.m_lptBroad.SetRefreshLabel();
		}
	}
}
