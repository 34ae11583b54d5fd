/*
 * Keeps the player's accepted task list (m_yijieTaskList) and acceptable task list
 * (m_kejieTaskList) in step with server notifications, building each TaskStruct from the
 * "task_main" table. The add, state-change, progress and delete paths look a task up by id and
 * update it. When the task board exists, they also refresh its list and detail view. Most of them
 * finish with TaskNpcState, which puts the marker effect on the task's talk NPC or waits for that
 * NPC to spawn through m_taskEffectDic. Goal text with "{5" area markers registers entries in
 * m_exploreList, which Update polls on a timer to report area entry to the server. Get returns the
 * single instance, and Init loads the loop-count table that ReadFromTaskTable needs for loop sub
 * types.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Games.GlobeDefine;

public class WindowTaskManager:UIBase
{
	// A task's state as the task lists keep it (2 can be accepted, 3 accepted, 4 done with the reward waiting, 5 over).
	public enum TASKSTATE
	{
		TS_CANTACCEPT = 3,
		TS_ALREADYCANFINISH,
		TS_FINISH,
	}

	/// <summary>
	/// Its value 6 is the same main type that AddNewYijieTask and AddYijieTaskList test with the
	/// literal 6, where the quality comes from the id's hundreds digit.
	/// </summary>
	public enum TASKTYPE
	{
		TT_YIJIE_SKY = 6,
	}

	// Task ids are read from the task table padded to this many digits.
	public enum TableLenthStatic
	{
		TableNameLength = 4,
	}

	/// <summary>
	/// Created on the first call to Get and shared by every caller afterwards.
	/// </summary>
	private static WindowTaskManager m_Manager;
	public WindowTaskBroad m_windowTaskBroad = null;
	public static int m_xunhuanNPCID = 21003010;
	
    /// <summary>
    /// MsgOpenPanel appends here, so opening requests that arrive before the board has loaded are
    /// held rather than lost.
    /// </summary>
    public List<NetMsg> recvMsgList = new List<NetMsg>();
    public string taskinfo;
    
    /// <summary>
    /// Loaded lazily from "task_main" on the first ReadFromTaskTable call.
    /// </summary>
    public Table m_tasktable = null;
	/// <summary>
	/// Set in Init. ReadFromTaskTable reads per-quality counts from it for sub types 18, 19, 20, 22
	/// and 24, so it must be loaded before those tasks are read.
	/// </summary>
	public Table m_lptasknumtable = null;
	
	public TaskStruct m_zzShowTask = null;
	/// <summary>
	/// Scratch values for ReadFromTaskTable, which holds raw table coordinates here before dividing
	/// them by 1024.
	/// </summary>
	float tempx;
	float tempy;

	/// <summary>
	/// One entry per task area still to be reached. Update polls these entries, and RemoveExplore
	/// drops them when an area is reported, the task completes or the task is deleted.
	/// </summary>
	public List<ExploreTask> m_exploreList = new List<ExploreTask>();
	/// <summary>
	/// Started in Init. Update stops and restarts it, so the exploreInterval seconds are counted
	/// from the end of each poll.
	/// </summary>
	private ETimer m_eTimer = new ETimer();
	private float exploreInterval = 1.0f;

    public int m_guajiTaskId = 0;
    public int firstXunHuanTask = 1575;
    public int firstSkyTask = 1000;

    //任务特效字典
    Dictionary<int, ObjMonster> m_taskEffectDic = new Dictionary<int, ObjMonster>();

    public static WindowTaskManager Get()
    {
        if(m_Manager == null)
        {
            // Created with new rather than attached to a GameObject; the board component is
            // reached through m_windowTaskBroad.
            m_Manager = new WindowTaskManager();
        }
        return m_Manager;
    }

   public WindowTaskManager()
   {
   }
   /// <summary>
   /// Sets the board prefab name that Show loads, starts the explore timer and registers this
   /// window with the priority UI system.
   /// </summary>
   public override void Init()
   {
       m_Name = "WindowTaskManager";
       m_SrcName = "MTaskBroad";
	   m_eTimer.Start();
	   new PriorityUI(this, PriorityType.PRIOR_TASK, WeightType.WEIGHT_ONE, true);
	   m_lptasknumtable = TableManager.Get().GetTableFrom("loop_task_require_num");
   }
   public override void Show(bool isShow)
   {
       // The board is loaded on its first opening; its Start shows it then (m_isOpen).
       if (isShow && !m_is_SendLoad)
       {
           m_is_SendLoad = true;
           m_isOpen = true;
           EUI.Get().Load(m_SrcName);
       }
       // Priority is only toggled after a load has been requested, so a Show(false) before the
       // first opening changes nothing.
       if(m_is_SendLoad)
           PrioritySet(isShow);

       // The board component exists only after the asynchronous load. Before that, only the
       // m_isOpen flag set above carries the request.
       if (m_windowTaskBroad != null)
       {
           m_windowTaskBroad.gameObject.active = true;
           m_windowTaskBroad.OpenMainBroad(isShow);
       }
   }
   
   public override void Update()
   {
		// Polls only while in the game state and once exploreInterval has elapsed on the timer.
		if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME && m_eTimer.TimePass(exploreInterval))
		{
			m_eTimer.Stop();
			for (int i = 0; i < m_exploreList.Count; ++i)
			{
				Vector3 Pos = new Vector3();
				// Shifts the player's position by half the scene size before comparing it with the
				// area centres. For example, x = -10 in a scene 256 wide gives 118.
				Pos.x = GameMain.m_sGameMain.m_Me.GetPosition().x + GameMain.m_sGameMain.m_SceneSize.x / 2f;
				Pos.y = 0;
				Pos.z = GameMain.m_sGameMain.m_Me.GetPosition().z + GameMain.m_sGameMain.m_SceneSize.z / 2f;
				
				// Y is zeroed on both sides, so the test is a horizontal distance check on the
				// current map only. The message is sent on every poll while the player is inside
				// the area, until the server's ETG_PLACE progress reaches UpdateTaskProcess and
				// removes the entry.
				if (Vector3.Distance(Pos, m_exploreList[i].m_AreaCenter) < m_exploreList[i].m_AreaRange
					&& GameMain.m_sGameMain.m_CurSceneID == m_exploreList[i].m_MapID)
				{
					TaskEnterAreaMsg Msg = new TaskEnterAreaMsg();
					Msg.taskID = m_exploreList[i].m_TaskID;
					Msg.areaindex = m_exploreList[i].m_AreaIndex;
					Msg.Send();
				}
			}
			m_eTimer.Start();
		}	
   }

	/// <summary>
	/// Applies a server state to an accepted task and refreshes its board title, its open detail
	/// and its NPC marker. Ids not in the accepted list are ignored.
	/// </summary>
	public void ChangeState( int taskID, int iState)
	{
		TaskStruct ts = FindYijieTaskByID(taskID);
		if (ts != null)
		{
			ts.taskState = iState;

			// A completed task no longer needs area checks, so every explore entry for it is
			// dropped.
			if (iState == (int)Task_State.TASK_COMPLETED_UNCOMMITED)
			{
				RemoveExplore(taskID);
			}

			if (m_windowTaskBroad != null)
			{
				m_windowTaskBroad.UpdateTaskTitle(ts);
				// The detail view is redrawn only when it shows this same task and the main board
				// is visible.
				if (m_windowTaskBroad.m_curShowTask != null && m_windowTaskBroad.m_curShowTask.taskID == taskID
					&& m_windowTaskBroad.m_MainBroadObj.active)
				{
					m_windowTaskBroad.ShowTaskDetail(m_windowTaskBroad.m_curShowTask);
				}
			}

            TaskNpcState(ts);
		}
	}
	
	//打开任务界面
	public void MsgOpenPanel(NetMsg recvMsg)
	{	//再登陆之前可能点击可接任务，因此当m_SendLoad==false时使用recvMsgList将消息保存起来，等m_SendLoad==true打开界面
		if (!m_is_SendLoad)
		{
			Show(true);
		}
		recvMsgList.Add(recvMsg);
	}

    //找到已有任务
    public TaskStruct FindYijieTaskByID(int id)
    {
        // Linear scan that returns the first task with this id, or null when none matches.
        TaskStruct rets = null;
        foreach(TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.taskID == id)
            {
                rets = ts;
                break;
            }
        }
        return rets;
    }

    //找到可接任务
    public TaskStruct FindKejieTaskByID(int id)
    {
        TaskStruct rets = null;
        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_kejieTaskList)
        {
            if (ts.taskID == id)
            {
                rets = ts;
                break;
            }
        }
        return rets;
    }

	//增加一条新任务
    public bool AddNewYijieTask(int taskid, int tasktype = -1, int taskquality = 0)
    {
        TaskStruct ts = FindYijieTaskByID(taskid);
        if (ts != null)
        {
            return false;
        }
        ts = AddYijieTaskList(taskid, tasktype, taskquality);
        if (ts != null)
        {
			// Type 6 tasks ignore the passed quality and take the hundreds digit of the id; for
			// example, 1234 gives 234 / 100 = 2.
			ts.taskQuality = taskquality;
			if (ts.taskType == 6)
			{
				ts.taskQuality = (taskid % 1000) / 100;
			}

            CheckExplore(ts);

            if (m_windowTaskBroad != null)
            {
                m_windowTaskBroad.m_listItemTask.AddTaskItem(ts);
                // When the board is open with nothing selected, the new task becomes the shown
                // task.
                if (m_windowTaskBroad.m_MainBroadObj.active && m_windowTaskBroad.m_curShowTask == null)
                {
                    m_windowTaskBroad.m_curShowTask = ts;
                    m_windowTaskBroad.ShowFirstTaskDetail(true);
                }
            }
            TaskNpcState(ts);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds to the acceptable list only, without touching the board, explore areas or NPC markers.
    /// Returns false for duplicates or ids missing from the table.
    /// </summary>
    public bool AddNewKejieTask(int taskid)
    {
        TaskStruct ts = FindKejieTaskByID(taskid);
        if (ts != null)
        {
            return false;
        }
        ts = AddKejieTaskList(taskid);
        if (ts != null)
        {
            return true;
        }
        return false;
    }

	//增加旧任务
    public void AddOldTask(TaskStruct ts1)
    {
        if (ts1 != null)
        {
            TaskStruct ts = FindYijieTaskByID(ts1.taskID);
            if (ts == null)
            {
                ts = AddYijieTaskList(ts1.taskID, ts1.taskType, ts1.taskQuality);

                if (ts != null)
                {
                    CheckExplore(ts);

                    ts.SetState(ts1);
                    if (m_windowTaskBroad != null)
                    {
                        m_windowTaskBroad.m_listItemTask.AddTaskItem(ts);
						if (m_windowTaskBroad.m_MainBroadObj.active && m_windowTaskBroad.m_curShowTask == null)
						{
							m_windowTaskBroad.m_curShowTask = ts;
							m_windowTaskBroad.ShowFirstTaskDetail(true);
						}
                    }
                }
            }
            else
            {
                ts.SetState(ts1);
            }
            if (ts != null)
            {
                TaskNpcState(ts);
            }
        }
    }

	//删除完成任务
    public void DelFinishTask(int taskid)
    {
        // An unknown id only logs a warning; nothing else changes.
        TaskStruct ts = FindYijieTaskByID(taskid);
        if (ts == null)
        {
            Debug.LogWarning("no such task to delete:" + taskid);
            return;
        }

		RemoveExplore(taskid);

        if (m_windowTaskBroad != null)
        {
            m_windowTaskBroad.m_listItemTask.DelTaskItem(ts);
			// If the deleted task was the one shown, the board falls back to showing its first
			// task.
			if (m_windowTaskBroad.m_MainBroadObj.active && m_windowTaskBroad.m_curShowTask == ts)
			{
				m_windowTaskBroad.ShowFirstTaskDetail(true);
			}
        }
        GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Remove(ts);
        // The state is set after the task leaves the list so that TaskNpcState, through
        // TaskNPCEffect, clears the NPC marker, since only accepted-undone shows one.
        ts.taskState = (int)Task_State.TASK_COMMITED;
        TaskNpcState(ts);
    }

    private TaskStruct AddYijieTaskList(int taskid, int tasktype = -1, int taskquality = 0)
    {
        string strid = string.Empty;
		// Loop task ids are padded to 7 digits and all others to 4. For example, 12 becomes
		// "0012", and 1575 stays "1575".
		if(tasktype == (int)Task_Type.TASK_LOOP)
		{
			strid = ParseInttoString(taskid, 7);
		}
		else
		{
        	strid = ParseInttoString(taskid, 4);
		}
		TaskStruct ts = ReadFromTaskTable(strid, taskquality);
        if (ts != null)
        {
			// Main type 5 keeps the passed quality, and type 6 takes the second digit of the
			// padded id string.
			if (ts.taskType == 5)
			{
				ts.taskQuality = taskquality;
			}
			else if (ts.taskType == 6)
			{
				ts.taskQuality = Convert.ToInt32(strid.ToCharArray()[1].ToString());
			}
            // Only tasks that were read successfully are appended, and a null is returned to the
            // caller otherwise.
            GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Add(ts);
        }
        return ts;
    }

    /// <summary>
    /// Acceptable tasks are always read with a 4-digit id and quality 0.
    /// </summary>
    private TaskStruct AddKejieTaskList(int taskid)
    {
        string strid = string.Empty;
        strid = ParseInttoString(taskid, 4);
        TaskStruct ts = ReadFromTaskTable(strid, 0);
        if (ts != null)
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_kejieTaskList.Add(ts);
        }
        return ts;
    }

    public void RemoveKejieTask(int taskid)
    {
        // Removes only the first task with this id; an absent id does nothing.
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_kejieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_kejieTaskList[i].taskID == taskid)
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_kejieTaskList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Left-pads the decimal form of num with zeros to size characters. For example, (42, 4) gives
    /// "0042", and a number already longer than size comes back unchanged.
    /// </summary>
    public static string ParseInttoString(int num, int size)
    {
        string strnum = string.Empty;
        for (int i = 0; i < size - num.ToString().Length; i++)
        {
            strnum += "0";
        }
        strnum += num.ToString();
        return strnum;
    }

    /// <summary>
    /// Builds a TaskStruct from the task table row for the padded id. Any exception from a missing
    /// column or non-numeric cell is logged and turns into a null return, which every caller treats
    /// as "not found".
    /// </summary>
    public TaskStruct ReadFromTaskTable(string strTaskID, int quality = 0)
    {
        if (m_tasktable == null)
        {
            m_tasktable = TableManager.Get().GetTableFrom("task_main");
        }

        try
        {
			string ltask_id = strTaskID;
			// 7-character loop ids share the row of their first five digits; for example,
			// "1234501" reads row "12345" but keeps taskID 1234501.
			if (strTaskID.Length == 7)
			{
				ltask_id = strTaskID.Substring(0, 5);
			}
			
			if (!m_tasktable.m_File.ContainsKey(ltask_id))
			{
				Debug.Log("任务表里没有这个任务 " + strTaskID);
				return null;
			}
			
            TaskStruct ts = new TaskStruct();
            ts.taskID = Convert.ToInt32(strTaskID);
			if (strTaskID.Length == 7)
			{
				strTaskID = strTaskID.Substring(0, 5);
			}
			ts.taskQuality = quality;
            ts.subTaskType = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Type"));
            ts.taskType = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Main_type"));
            ts.taskName = m_tasktable.GetIniData(strTaskID, "Name");
            ts.taskDiscribe = m_tasktable.GetIniData(strTaskID, "Descrip");
            ts.taskGoal = m_tasktable.GetIniData(strTaskID, "Track");
            ts.taskGoal = ts.taskGoal.Replace("\"", string.Empty);
            ts.mapID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "MapID"));

            ts.mapID2 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "MapID2"));
            ts.mapID3 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "MapID3"));
            ts.mapID4 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "MapID4"));
            // Map slots 2 to 4 fall back to the main map when the table holds 0, so the
            // ETG_PASSMAP names and the explore areas always get a map id.
            ts.mapID1 = ts.mapID;

            if (ts.mapID2 == 0)
            {
                ts.mapID2 = ts.mapID;
            }
            if (ts.mapID3 == 0)
            {
                ts.mapID3 = ts.mapID;
            }
            if (ts.mapID4 == 0)
            {
                ts.mapID4 = ts.mapID;
            }

            // Every task read here starts as accepted-undone, and callers such as AddOldTask
            // overwrite that state afterwards.
            ts.taskState = Convert.ToInt32(Task_State.TASK_ACCEPTED_UNDONE);
            ts.goldPrize = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Money"));
            ts.expPrize = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Exp"));
            ts.pointPrize = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Piont"));
            ts.binghunPrize = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Binghun"));
            ts.itemPrizeID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "TY_Item1ID"));
            ts.itemPrizeCount = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "TY_Item1C"));
            // Class 0 reads the Zs_ profession reward columns and every other class reads the Fs_
            // columns.
            if (GameMain.m_sGameMain.m_Me.GetClass() == 0)
            {
                ts.profPrizeID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Zs_Item1ID"));
                ts.profPrizeCount = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Zs_Item1C"));
                ts.skillPrizeID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Zs_Getskill"));
            }
            else
            {
                ts.profPrizeID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Fs_Item1ID"));
                ts.profPrizeCount = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Fs_Item1C"));
                ts.skillPrizeID = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Fs_Getskill"));
            }
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "P1X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "P1Y"));
            // Table coordinates are divided by 1024, so 512 becomes 0.5. The same scaling applies
            // to every point read below.
            ts.mapposx1 = tempx / 1024.0f;
            ts.mapposy1 = tempy / 1024.0f;
            ts.maprange1 = float.Parse(m_tasktable.GetIniData(strTaskID, "1range"));

            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "P2X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "P2Y"));
            ts.mapposx2 = tempx / 1024.0f;
            ts.mapposy2 = tempy / 1024.0f;
            ts.maprange2 = float.Parse(m_tasktable.GetIniData(strTaskID, "2range"));
            
            //任务特殊数据
            ts.m_TalkNpcId1 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Talk"));
            ts.m_TalkScriptId1 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Talk_ID"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "T1X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "T1Y"));
            ts.m_NPCposx1 = tempx / 1024.0f;
            ts.m_NPCposy1 = tempy / 1024.0f;
            ts.m_MonsterID1 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M1ID"));
            ts.m_Monster1Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M1C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "M1X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "M1Y"));
            ts.m_Monster1posx = tempx / 1024.0f;
            ts.m_Monster1posy = tempy / 1024.0f;
            ts.m_MonsterID2 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M2ID"));
            ts.m_Monster2Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M2C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "M2X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "M2Y"));
            ts.m_Monster2posx = tempx / 1024.0f;
            ts.m_Monster2posy = tempy / 1024.0f;
            ts.m_MonsterID3 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M3ID"));
            ts.m_Monster3Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M3C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "M3X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "M3Y"));
            ts.m_Monster3posx = tempx / 1024.0f;
            ts.m_Monster3posy = tempy / 1024.0f;
            ts.m_MonsterID4 = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M4ID"));
            ts.m_Monster4Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "M4C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "M4X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "M4Y"));
            ts.m_Monster4posx = tempx / 1024.0f;
            ts.m_Monster4posy = tempy / 1024.0f;
            ts.m_Item1Id = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item1ID"));
            ts.m_Item1Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item1C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "It1X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "It1Y"));
            ts.m_Item1posx = tempx / 1024.0f;
            ts.m_Item1posy = tempy / 1024.0f;
            ts.m_Item2Id = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item2ID"));
            ts.m_Item2Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item2C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "It2X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "It2Y"));
            ts.m_Item2posx = tempx / 1024.0f;
            ts.m_Item2posy = tempy / 1024.0f;
            ts.m_Item3Id = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item3ID"));
            ts.m_Item3Count = Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "Item3C"));
            tempx = float.Parse(m_tasktable.GetIniData(strTaskID, "It3X"));
            tempy = float.Parse(m_tasktable.GetIniData(strTaskID, "It3Y"));
            ts.m_Item3posx = tempx / 1024.0f;
            ts.m_Item3posy = tempy / 1024.0f;

            // Records the player's level at the moment the row is read, not a value from the
            // table.
            ts.acceptLevel = GameMain.m_sGameMain.m_Me.GetLevel();
            ts.m_UseItemID = System.Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "UseitemID"));
            ts.m_UseItemCount = System.Convert.ToInt32(m_tasktable.GetIniData(strTaskID, "UseitemC"));
			// For loop sub types, the counts come from the loop table row keyed by the quality
			// argument. For example, quality 3 with sub type 18 reads column "qh" of row "3". This
			// uses the argument value, before AddYijieTaskList applies its own type 5/6 quality
			// rules.
			switch(ts.subTaskType)
			{
				//跑箱子
				case 22:
					ts.m_UseItemID = System.Convert.ToInt32(m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "xz"));
					ts.m_UseItemCount = 1;
					break;
				//轮播
				case 24:
					ts.m_UseItemID = System.Convert.ToInt32(m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "lb"));
					ts.m_UseItemCount = 1;
					break;
				//轮回
				case 18:
					ts.m_Monster1Count = System.Convert.ToInt32(m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "qh"));
					break;
				//乱炫
				case 19:
					ts.m_Monster1Count = System.Convert.ToInt32(m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "lh"));
					break;
				//婆娑
				case 20:
					ts.m_Monster1Count = System.Convert.ToInt32(m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "py"));
					break;
				default:
					break;
			}
            return ts;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return null;
        }
    }

	//添加需要探索的任务到区域
	private void CheckExplore(TaskStruct ts)
	{
		// Splits the goal text on "{5"; each piece that starts with a comma is one area, and its
		// next character is the area index. For example, "a{5,1}b{5,2}" yields areas 1 and 2.
		if (ts != null && ts.taskGoal.Contains("{5"))
		{
			Regex pattern = new Regex("{5");
			string[] subStrs = pattern.Split(ts.taskGoal);
			foreach (string str in subStrs)
			{
				if (str == string.Empty)
				{
					continue;
				}
				if (str[0] == ',')
				{
					ExploreTask explore = new ExploreTask();
					explore.m_TaskID = ts.taskID;
					explore.m_AreaIndex = int.Parse(str[1].ToString());
					// Only indexes 1 and 2 get a centre, range and map here; any other digit still
					// adds an entry, with these fields left unset.
					if (explore.m_AreaIndex == 1)
					{
						explore.m_AreaCenter = new Vector3(ts.mapposx1, 0, ts.mapposy1);
						explore.m_AreaRange = ts.maprange1;
						explore.m_MapID = ts.mapID1;
					}
					else if (explore.m_AreaIndex == 2)
					{
						explore.m_AreaCenter = new Vector3(ts.mapposx2, 0, ts.mapposy2);
						explore.m_AreaRange = ts.maprange2;
						explore.m_MapID = ts.mapID2;
					}
					m_exploreList.Add(explore);
				}
			}
		}
	}
	
	//删除需要探索的任务
	private void RemoveExplore(int taskid, int areaindex = 0)
	{
		// With index 1 or 2, only the first entry for that task and area is removed. With the
		// default 0, or any other index, every entry for the task is removed.
		if (areaindex == 1 || areaindex == 2)
		{
			for (int i = 0; i < m_exploreList.Count; ++i)
			{
				if (taskid == m_exploreList[i].m_TaskID && areaindex == m_exploreList[i].m_AreaIndex)
				{
					m_exploreList.RemoveAt(i);
					break;
				}
			}
		}
		else
		{
			for (int i = 0; i < m_exploreList.Count; ++i)
			{
				if (taskid == m_exploreList[i].m_TaskID)
				{
					m_exploreList.RemoveAt(i);
					// Steps back after RemoveAt so the element shifted into slot i is also
					// checked.
					--i;
				}
			}

		}
	}

	/// <summary>
	/// Records server progress for one goal of an accepted task, shows a floating progress text and
	/// refreshes the open detail view. strID is converted to an int before the switch, so it must
	/// be numeric for every goal type; unknown task ids are ignored.
	/// </summary>
	public void UpdateTaskProcess(int errcode, int taskid, int tasktype, string strID, int count)
	{
		TaskStruct ts = FindYijieTaskByID(taskid);
		// Stays -1 for goal types that set no target (NPC talk, place) or when no slot matches
		// processID. The clamp below then applies, so no text appears.
		int dstcount = -1;
		int processID = Convert.ToInt32(strID);
		string objname = string.Empty;

		if(ts != null)
		{
			switch (tasktype)
			{
				case (int)TASKGOALSTATE.ETG_NPCTALK1:
				{
					// The talk goal only sets its flag; dstcount keeps -1.
					ts.m_NPCTalk1State = 1;
					break;
				}
				case (int)TASKGOALSTATE.ETG_KILLMONSTER:
				{
					// The four monster slots are matched in order, and the first slot whose id
					// equals processID takes the count.
					if (ts.m_MonsterID1 == processID)
					{
						ts.m_curMonster1Count = count;
						dstcount = ts.m_Monster1Count;
					}
					else if (ts.m_MonsterID2 == processID)
					{
						ts.m_curMonster2Count = count;
						dstcount = ts.m_Monster2Count;
					}
					else if (ts.m_MonsterID3 == processID)
					{
						ts.m_curMonster3Count = count;
						dstcount = ts.m_Monster3Count;
					}
					else if (ts.m_MonsterID4 == processID)
					{
						ts.m_curMonster4Count = count;
						dstcount = ts.m_Monster4Count;
					}

					objname = ObjManager.Get().GetNameByID(processID);
					break;
				}
				case (int)TASKGOALSTATE.ETG_PLACE:
				{
					// For area goals, strID is the area index itself and removes just that area's
					// explore entry.
					string index = strID;
					if (index == "1")
					{
						ts.m_AreaState1 = 1;
						RemoveExplore(ts.taskID, 1);
					}	
					else if (index == "2")
					{
						ts.m_AreaState2 = 1;
						RemoveExplore(ts.taskID, 2);
					}
					break;
				}
				case (int)TASKGOALSTATE.ETG_GATHERITEM:
				{
					if (ts.m_Item1Id == processID)
					{
						ts.m_curItem1Count = count;
						dstcount = ts.m_Item1Count;
					}
					else if (ts.m_Item2Id == processID)
					{
						ts.m_curItem2Count = count;
						dstcount = ts.m_Item2Count;
					}
					else if (ts.m_Item3Id == processID)
					{
						ts.m_curItem3Count = count;
						dstcount = ts.m_Item3Count;
					}
					objname = Item.GetItem(processID, 0).attribute_normal.name;
					break;
				}
				// Pick-item goals are tracked in the monster slots, not the item slots.
				case (int)TASKGOALSTATE.ETG_PICKITEM:
				{
					if (ts.m_MonsterID1 == processID)
					{
						ts.m_curMonster1Count = count;
						dstcount = ts.m_Monster1Count;
					}
					else if (ts.m_MonsterID2 == processID)
					{
						ts.m_curMonster2Count = count;
						dstcount = ts.m_Monster2Count;
					}
					else if (ts.m_MonsterID3 == processID)
					{
						ts.m_curMonster3Count = count;
						dstcount = ts.m_Monster3Count;
					}
					else if (ts.m_MonsterID4 == processID)
					{
						ts.m_curMonster4Count = count;
						dstcount = ts.m_Monster4Count;
					}
					
					objname = ObjManager.Get().GetNameByID(processID);
					break;
				}
				case (int)TASKGOALSTATE.ETG_COLLECTITEM:
				{
					if (ts.m_Item1Id == processID)
					{
						ts.m_curItem1Count = count;
						dstcount = ts.m_Item1Count;
					}
					else if (ts.m_Item2Id == processID)
					{
						ts.m_curItem2Count = count;
						dstcount = ts.m_Item2Count;
					}
					else if (ts.m_Item3Id == processID)
					{
						ts.m_curItem3Count = count;
						dstcount = ts.m_Item3Count;
					}
					
					objname = Item.GetItem(processID, 0).attribute_normal.name;
					break;
				}
				case (int)TASKGOALSTATE.ETG_PASSMAP:
				{
					Table ma = TableManager.Get().GetTableFrom("map_name");
					string mapname = string.Empty;
					// A map pass counts as 1 of 1. The matching monster slot decides which of the
					// four map ids supplies the name shown.
					dstcount = 1;
					if (ts.m_MonsterID1 == processID)
					{
						ts.m_PassState1 = 1;
						mapname = ma.GetIniData(ts.mapID1.ToString(), "name");
					}
					else if (ts.m_MonsterID2 == processID)
					{
						ts.m_PassState2 = 1;
						mapname = ma.GetIniData(ts.mapID2.ToString(), "name");
					}
					else if (ts.m_MonsterID3 == processID)
					{
						ts.m_PassState3 = 1;
						mapname = ma.GetIniData(ts.mapID3.ToString(), "name");
					}
					else if (ts.m_MonsterID4 == processID)
					{
						ts.m_PassState4 = 1;
						mapname = ma.GetIniData(ts.mapID4.ToString(), "name");
					}
					
					objname = GameUI.Get().GetDicText(10317) + mapname;
					break;
				}
				case (int)TASKGOALSTATE.ETG_CAIJI:
				{
					objname = GameUI.Get().GetDicText(10318);
					ts.m_curItemUseState = count;
					dstcount = ts.m_UseItemCount;
					break;
				}
				//跑箱子
				case (int)TASKGOALSTATE.ETG_XIANGZIGOAL:
				{
					objname = GameUI.Get().GetDicText(10318);
					ts.m_curItemUseState = count;
					dstcount = ts.m_UseItemCount;
					break;
				}
				//轮播
				case (int)TASKGOALSTATE.ETG_LUNBOGOAL:
				{
					objname = GameUI.Get().GetDicText(20031);
					ts.m_curItemUseState = count;
					dstcount = ts.m_UseItemCount;
					break;
				}
				//问真君
				case (int)TASKGOALSTATE.ETG_WENZHENJUNGOAL:
				{
					ts.m_curMonster1Count = count;
					dstcount = ts.m_Monster1Count;
					objname = GameUI.Get().GetDicText(10492);
					break;
				}
				//轮回
				case (int)TASKGOALSTATE.ETG_LUNHUIGOAL:
				{
					ts.m_curMonster1Count = count;
					dstcount = ts.m_Monster1Count;
					objname = GameUI.Get().GetDicText(10526);
					break;
				}
				//乱炫
				case (int)TASKGOALSTATE.ETG_LUANXUANGOAL:
				{
					ts.m_curMonster1Count = count;
					dstcount = ts.m_Monster1Count;
					objname = GameUI.Get().GetDicText(10525);
					break;
				}
				//婆娑
				case (int)TASKGOALSTATE.ETG_POSAGOAL:
				{
					ts.m_curMonster1Count = count;
					dstcount = ts.m_Monster1Count;
					objname = GameUI.Get().GetDicText(10527);
					break;
				}
				default:
					break;
			}
			// A count above the target is clamped with no text or state change. A count below the
			// target forces accepted-undone and shows "(3/10)"-style text. An exact match only
			// shows the text, with completion left to ChangeState.
			if(count > dstcount)
			{
				count = dstcount;
			}
			else if(count < dstcount)
			{
				ChangeState(ts.taskID, (int)Task_State.TASK_ACCEPTED_UNDONE);
				ScreenFlowWordMgr.Get().Add(
					GameUI.Get().GetDicText(12560) + objname + "(" + count + "/" + dstcount + ")", 0);
			}
			else
			{
				ScreenFlowWordMgr.Get().Add(
					GameUI.Get().GetDicText(12560) + objname + "(" + count + "/" + dstcount + ")", 0);
			}

            // 更新二级任务界面
			if (m_windowTaskBroad != null && m_windowTaskBroad.m_curShowTask != null 
				&& m_windowTaskBroad.m_curShowTask == ts && m_windowTaskBroad.m_MainBroadObj.active)
			{
				m_windowTaskBroad.ShowTaskDetail(m_windowTaskBroad.m_curShowTask);
			}
		}
	}

	/// <summary>
	/// With taskID 0 a dialog message is sent for the NPC alone. Each accepted task whose id
	/// matches, or a type 5 task whose id / 100 matches (157501 / 100 = 1575), also gets one
	/// message.
	/// </summary>
	public void TalkOver(int taskID, int npcid)
	{
		if (taskID == 0)
		{
			TaskNpcDiglogMsg msg = new TaskNpcDiglogMsg();
            msg.taskID = taskID;
            msg.npcID = npcid;
            msg.Send();
		}

        foreach (TaskStruct ts in GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList)
        {
            if (ts.taskID == taskID || (ts.taskType == 5 && ts.taskID / 100 == taskID))
            {
                TaskNpcDiglogMsg msg = new TaskNpcDiglogMsg();
                msg.taskID = ts.taskID;
                msg.npcID = npcid;
                msg.Send();
            }
        }
    }

    /// <summary>
    /// Requests the reward for the board's shown task; m_windowTaskBroad is used without a check,
    /// so the board must already be loaded.
    /// </summary>
    public void GetPrize()
    {
        if (m_windowTaskBroad.m_curShowTask != null)
        {
            TaskGetPriseMsg tempMsg = new TaskGetPriseMsg();
            tempMsg.taskID = m_windowTaskBroad.m_curShowTask.taskID;
            tempMsg.Send();
        }
    }

    public void GetPrize(int taskid)
    {
        TaskGetPriseMsg tempMsg = new TaskGetPriseMsg();
        tempMsg.taskID = taskid;
        tempMsg.Send();
    }

    /// <summary>
    /// 判断当前目标NPC是采集任务
    /// </summary>
    /// <returns></returns>
    public bool ContainCaijiTask()
    {
        // An NPC id of 0 means the current target is not an NPC, so no task can match.
        int npcid = GameMain.m_sGameMain.m_Me.m_Target.GetNPCID();
        if (npcid == 0)
        {
            return false;
        }

        List<TaskStruct> taskList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;

        for (int i = 0; i < taskList.Count; i++)
        {
            // Only sub types 4 and 6 count, matched against all four monster slots.
            if (taskList[i].subTaskType == 4 || taskList[i].subTaskType == 6)
            {
                if (taskList[i].m_MonsterID1 == npcid || taskList[i].m_MonsterID2 == npcid 
                    || taskList[i].m_MonsterID3 == npcid || taskList[i].m_MonsterID4==npcid)
                {
                    return true;
                }
            }
        }
        return false;
    }


    //放弃任务
    public void GiveupTask()
    {
        // Sends the give-up request for the shown task; like GetPrize, it needs the board to be
        // loaded.
        if (m_windowTaskBroad.m_curShowTask != null)
        {
            TaskGiveUpMsg tempMsg = new TaskGiveUpMsg();
            tempMsg.taskID = m_windowTaskBroad.m_curShowTask.taskID;
            tempMsg.Send();
        }
    }

    //New 一个Npc OBJ
    public void NewNpc(ObjMonster obj)
    {
        // Registers or replaces the object for its NPC id, which also resolves a null placeholder
        // that TickLoad is waiting on.
        if (m_taskEffectDic.ContainsKey(obj.GetNPCID()))
        {
            m_taskEffectDic[obj.GetNPCID()] = obj;
        }
        else
        {
            m_taskEffectDic.Add(obj.GetNPCID(), obj);
        }
    }

    //npc 身上的状态
    public void TaskNpcState(TaskStruct ts)
    {
        // Only NPC-talk tasks whose map is the scene being entered (m_NextSceneID) get a marker.
        if (ts.subTaskType == (int)SUB_TASK_TYPE.STT_NPC_SPEAK
            && ts.mapID == GameMain.m_sGameMain.m_NextSceneID)
        {
            for (int i = 0; i < ObjManager.Get().m_ObjArray.Count; i++)
            {
                MyObj o = ObjManager.Get().m_ObjArray[i] as MyObj;
                // The scan stops at the first object that is not a task NPC, so only the leading
                // run of task NPCs in m_ObjArray is checked.
                if (o.GetNPCType() != (int)NPC_TYPE.NPC_TYPE_TASKNPC)
                {
                    break;
                }

                // Only a matching NPC whose billboard already exists gets the effect at once.
                if ((ObjManager.Get().m_ObjArray[i] as ObjMonster).GetNPCID() == ts.m_TalkNpcId1
                    && (ObjManager.Get().m_ObjArray[i] as ObjMonster).m_BillBorad != null)
                {
                    TaskNPCEffect(ts, ObjManager.Get().m_ObjArray[i] as ObjMonster);
                    return;
                }
            }
            
            // Otherwise a null placeholder marks the NPC as awaited, and LoadTaskCommond keeps
            // calling TickLoad until NewNpc supplies the object.
            if (!m_taskEffectDic.ContainsKey(ts.m_TalkNpcId1))
            {
                m_taskEffectDic.Add(ts.m_TalkNpcId1, null);
            }
            new LoadTaskCommond(TickLoad, ts);
        }
    }

    /// <summary>
    /// Returns false while the NPC is still awaited. Returns true once the effect has been applied,
    /// or when the entry has been cleared, for example by ClearEffectDic.
    /// </summary>
    private bool TickLoad(TaskStruct ts)
    {
        if (!m_taskEffectDic.ContainsKey(ts.m_TalkNpcId1))
        {
            return true;
        }

        if (m_taskEffectDic[ts.m_TalkNpcId1] == null)
        {
            return false;
        }
        TaskNPCEffect(ts, m_taskEffectDic[ts.m_TalkNpcId1] );
        return true;
    }


    //任务NPC的状态
    public void TaskNPCEffect(TaskStruct ts, ObjMonster obj)
    {
        if (obj == null)
        {
            return;
        }

        // Only accepted-undone shows the TAN effect; completed or any other state clears it.
        if (ts.taskState == (int)Task_State.TASK_COMPLETED_UNCOMMITED)
        {
            obj.TaskEffect(TaskEffectType.NULL);
        }
        else if(ts.taskState == (int)Task_State.TASK_ACCEPTED_UNDONE)
        {
            obj.TaskEffect(TaskEffectType.TAN);
        }
        else
        {
            obj.TaskEffect(TaskEffectType.NULL);
        }
    }

    //清空任务字典
    public void ClearEffectDic()
    {
        // Removing the entries also makes every pending TickLoad return true, so their waits end.
        m_taskEffectDic.Clear();
    }

    //获得轮回任务ID
    public int GetLoopTaskId()
    {
        // Returns the id of the first main type 5 task whose state is 3, or 0 when none matches.
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskType == 5
                && GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskState == 3)
            {
                return GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID;
            }
        }
        return 0;
    }
}
