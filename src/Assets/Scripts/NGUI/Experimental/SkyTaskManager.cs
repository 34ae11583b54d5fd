/*
 * Drives the sky task board and the player's sky task slots. A lazily created singleton registers
 * itself with PriorityUI and reads the finish limit from globalconf. UpdateSkyTask rebuilds each
 * slot in the player's m_skyTaskList from its index and m_finishedCount, taking the state from the
 * matching entry in m_yijieTaskList. UpdateAll then copies the slots into m_skyDetailList and
 * redraws them on the board. Accepting, giving up and collecting prizes branch on a slot's state,
 * and the count of type-6 tasks in m_yijieTaskList, checked against m_acceptLimit and
 * m_finishLimit, also decides the NPC marker and the tracking entry.
 */
using UnityEngine;
/// <summary>
/// 一届昆仑版天界任务borad控制类。
/// </summary>
public class SkyTaskManager : UIBase
{
    private static SkyTaskManager m_Manager = null;
    public SkyTaskBoard m_skyBoard;
    public SkyTaskData m_skyData;
    /// <summary>
    /// NPC whose task marker SkyNpcState updates; it is set when SkyNpcState receives a non-null
    /// object and is kept for later calls.
    /// </summary>
    private ObjMonster m_skyNPC = null;

    public static SkyTaskManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkyTaskManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SkyTaskManager";
        m_SrcName = "SkyTaskBoard";
        m_skyData = new SkyTaskData();
        // Registers this manager with the priority system; the PriorityUI object itself is not
        // kept here.
        new PriorityUI(this, PriorityType.PRIOR_SKYTASK, WeightType.WEIGHT_ONE,true);
        Table skytable = TableManager.Get().GetTableFrom("globalconf");
        m_skyData.m_finishLimit = System.Convert.ToInt32(skytable.GetIniData("TianTingTaskUpLimit","Value"));
    }

    public override void Show(bool isShow)
    {
        //发送加载消息
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_skyBoard != null)
        {
            // The board is moved back to the origin on every call, and m_isopened is set even when
            // hiding.
            m_skyBoard.gameObject.SetActiveRecursively(isShow);
            m_skyBoard.transform.localPosition = Vector3.zero;
            m_skyData.m_isopened = true;
            if (isShow)
            {
                // Showing resets the board's close state and redraws every slot from the player's
                // current list.
                m_skyBoard.InitClose();
                UpdateAll();
            }
        }
    }
    /// <summary>
    /// 打开一届任务面版
    /// </summary>
    public void OpenSkyTask()
    {
        Show(true);
    }

    /// <summary>
    /// 刷新一届任务
    /// </summary>
    public void UpdateSkyTask()
    {
        //刷新一届任务列表
        for (int i = 1; i <= GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
        {
            // Each pass replaces slot i-1 with a new entry, so m_skyTaskList must already hold one
            // entry per slot; the loop never adds to it.
            SkyTaskAttr attr = new SkyTaskAttr();
            // The ID encodes both slot and progress. Slot i=2 with 3 tasks finished and a limit of
            // 10 gives 6000+200+3=6203, then +1 because 3 is below the limit, so 6204.
            // AcceptSkyTask reads the slot back as 6204 % 6000 / 100 = 2.
            attr.m_skyTaskID = 6000 + i * 100 + m_skyData.m_finishedCount;
            if (m_skyData.m_finishedCount < m_skyData.m_finishLimit)
            {
                attr.m_skyTaskID++;
            }
            attr.m_taskQuality = i;
            // State 2 is the default when no entry in m_yijieTaskList has this ID; if several
            // entries match, the last one wins.
            attr.m_taskState = 2;
            for (int j = 0; j < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; j++)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[j].taskID == attr.m_skyTaskID)
                {
                    attr.m_taskState = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[j].taskState;
                }
            }
            GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i - 1] = attr;
        }

        UpdateAll();
    }

    public void AcceptSkyTask(int skyaskid)
    {
        //检查当前一界任务
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
        {
            // A slot with this ID in state 3 opens the give-up prompt, state 4 requests its prize
            // and state 5 shows a message. Any other state falls through to the limit checks and
            // an accept request.
            if (GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_skyTaskID == skyaskid)
            {
                switch (GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_taskState)
                {
                    case 3:
                        GiveupSkyTask();
                        return;
                    case 4:
                        WindowTaskManager.Get().GetPrize(skyaskid);
                        return;
                    case 5:
                        ScreenFlowWordMgr.Get().Add(12518);
                        return;
                }
                break;
            }
        }

        // Finished tasks are checked before held tasks, so at the finish limit the player sees the
        // limit message even if slots are free.
        if (m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12520), m_skyData.m_finishLimit));
            return;
        }

        if (GetSkyTaskCount() >= m_skyData.m_acceptLimit)
        {
            ScreenFlowWordMgr.Get().Add(12521);
            return;
        }

        SendAcceptSkyTaskMsg msg = new SendAcceptSkyTaskMsg();
        // quality is the slot number decoded from the ID (6204 gives 2) and is cast to a byte.
        msg.quality = (byte)(skyaskid % 6000 / 100);
        msg.Send();
    }

    /// <summary>
    /// Only asks for confirmation; ConfirmGiveupSkyTask, set as the second button's callback,
    /// performs the give-up.
    /// </summary>
    public void GiveupSkyTask()
    {
        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_sCenterNotice = GameUI.Get().GetDicText(12522);
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
        deploy.m_Function2 = ConfirmGiveupSkyTask;
        Popbox2Manager.Get().Show(deploy, true);

    }

    /// <summary>
    /// Gives up the first type-6 task found in m_yijieTaskList and stops there; with none held,
    /// nothing is sent.
    /// </summary>
    private void ConfirmGiveupSkyTask(bool b)
    {
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 6)
            {
                TaskGiveUpMsg msg = new TaskGiveUpMsg();
                msg.taskID = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID;
                msg.Send();
                break;
            }
        }
    }

    public void UpdateAll()
    {
        if (m_skyBoard != null)
        {
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList.Count; i++)
            {
                // Slots with ID 0 are skipped. The others are copied into m_skyDetailList at the
                // same index, so that list must be at least as long as m_skyTaskList.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i].m_skyTaskID != 0)
                {
                    //界面
                    m_skyData.m_skyDetailList[i].m_skyAttr = GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList[i];
                    UpdateSkyTaskUI(m_skyData.m_skyDetailList[i].m_skyAttr.m_skyTaskID);
                }
            }
        }
    }

    public void UpdateSkyTaskUI(int taskid)
    {
        if (m_skyBoard != null)
        {
            m_skyBoard.UpdateSkyTaskView(taskid);
        }
    }
    /// <summary>
    /// 获取一界任务数
    /// </summary>
    /// <returns></returns>
    public int GetSkyTaskCount()
    {
        // Counts held tasks of type 6 in m_yijieTaskList, whatever their state; this is the number
        // compared with m_acceptLimit.
        int count = 0;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 6)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 获取未完成一届任务数
    /// </summary>
    /// <returns></returns>
    public int GetUndoneSkyTaskCount()
    {
        // Same scan as GetSkyTaskCount, but it counts only type-6 tasks in state 3.
        int count = 0;
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 6 &&
                GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskState == 3)
            {
                count++;
            }
        }
        return count;
    }

    public void SetSkyTaskState(int taskid, int taskstate)
    {
        // SkyTaskAttr must be a class, since its field is assigned through the foreach variable.
        // This changes the stored slot in place, then redraws the board and refreshes the NPC
        // marker; only the first matching slot is updated.
        foreach (SkyTaskAttr attr in GameMain.m_sGameMain.m_Me.m_Data.m_skyTaskList)
        {
            if (attr.m_skyTaskID == taskid)
            {
                attr.m_taskState = taskstate;
                UpdateAll();
                SkyNpcState();
                break;
            }
        }
    }

    public void UpdateFinishCount(int finishcount)
    {
        // Only stores the count: slot IDs change on the next UpdateSkyTask, and the NPC marker on
        // the next SkyNpcState.
        m_skyData.m_finishedCount = finishcount;
    }

    /// <summary>
    /// The marker is cleared when held type-6 tasks reach m_acceptLimit or finished tasks reach
    /// m_finishLimit, and shown otherwise. Calling with null reuses the cached NPC; with no NPC
    /// cached, nothing happens.
    /// </summary>
    public void SkyNpcState(ObjMonster obj = null)
    {
        if (obj != null)
        {
            m_skyNPC = obj;
        }
        if (m_skyNPC != null)
        {
            if (GetSkyTaskCount() >= m_skyData.m_acceptLimit)
            {
                m_skyNPC.TaskEffect(TaskEffectType.NULL);
            }
            else if (m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
            {
                m_skyNPC.TaskEffect(TaskEffectType.NULL);
            }
            else
            {
                m_skyNPC.TaskEffect(TaskEffectType.TAN);
            }
        }
    }

    /// <summary>
    /// 检查是否初始化一届任务
    /// </summary>
    public void CheckSkyTaskState()
    {
        // Works only while the tracking board exists and the player meets the sky activity sign-up
        // level; if SkyActivityCoverManager has not been created yet, this Get() also runs its
        // Init.
        if (ZhuizongManager.Get().m_zzBroad != null)
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() < SkyActivityCoverManager.Get().m_Data.m_signupLevel)
            {
                return;
            }
            if (m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
            {
                ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstSkyTask);
                return;
            }
            // Held and finished tasks together count toward the limit: with a limit of 10, 8
            // finished and 2 held give 10, so the entry is removed.
            if (GetSkyTaskCount() + m_skyData.m_finishedCount >= m_skyData.m_finishLimit)
            {
                ZhuizongManager.Get().RemoveYijieZZ(WindowTaskManager.Get().firstSkyTask);
                return;
            }
            // The entry is added only when no sky task is held; with tasks held and room left, it
            // is left as it is.
            if (GetSkyTaskCount() == 0)
            {
                ZhuizongManager.Get().AddYijieZZ(WindowTaskManager.Get().firstSkyTask);
                return;
            }
        }
    }
}
