/*
 * Runs the task-tracking panel: three fixed goal slots, for type 1, loop and sky tasks, are filled
 * from the player's m_yijieTaskList, titled, colored, named with a category prefix and laid out by
 * map type. Awake registers the TopRight child with the newcomer guide. Start hands this board to
 * ZhuizongManager, then hides and rebuilds every slot. Once Tickload finds the main-left task
 * button, Update slides that button's parent panel in or out following
 * ZhuizongManager.m_curAnimShow. Zero scale is what really hides a slot, because SortZZUI
 * reactivates slots whatever they hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ZhuizongNewBroad : MonoBehaviour
{
	public bool ishide;
	Transform TopRightTrans;
	Transform mainleftTrans;
	//一级目标集合
	public List<ZhuizongGoal> m_zzYijieList = new List<ZhuizongGoal>();
	//二级目标集合
	public List<ZhuizongGoal> m_zzKejieList = new List<ZhuizongGoal>();
	/// <summary>
	/// v1 is the top slot position and v2 sits 97 units below it.
	/// </summary>
	Vector3 v1 = new Vector3 (7, 0, -1);
	Vector3 v2 = new Vector3 (7, -97, -1);
	/// <summary>
	/// Local x targets for the main-left panel while shown and while hidden.
	/// </summary>
	Vector3 hideV3 = new Vector3(-249.5f, 76.6f, 0.0f);
	Vector3 showV3 = new Vector3(7.5f, 76.6f, 0.0f);
	float animspeed = 0.05f;

	public GameObject m_zhuxianObj;
	public GameObject m_xunhuanObj;
	public GameObject m_skyObj;
	public UISprite m_arrowSprite;

	/// <summary>
	/// These counters are appended after the a, e and s name prefixes and rise with each naming;
	/// countFinish names goals waiting for reward collection.
	/// </summary>
	private int countZhuXian;
	private int countQiTa;
	private int countSky;
	private int countFinish;

	public Transform m_GoalRight;

	void Awake()
	{
		// If no child is named TopRight, this is null and the registrations below throw.
		TopRightTrans = transform.FindChild ("TopRight");

		// The same TopRight object is registered under many key pairs of
		// NewComerGuideManager.m_Dic.
		NewComerGuideManager.Get ().m_Dic [1].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [2].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [3].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [4].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [5].Add (1, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [6].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [6].Add (2, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [11].Add (2, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [11].Add (3, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [19].Add (8, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [12].Add (8, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [9].Add (6, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [13].Add (4, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [20].Add (3, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [11].Add (4, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [14].Add (6, TopRightTrans.gameObject);
	
		NewComerGuideManager.Get ().m_Dic [7].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [7].Add (2, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [8].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [8].Add (2, TopRightTrans.gameObject);

		NewComerGuideManager.Get ().m_Dic [11].Add (1, TopRightTrans.gameObject);
		NewComerGuideManager.Get ().m_Dic [20].Add (2, TopRightTrans.gameObject);

		NewComerGuideManager.Get().m_Dic [17].Add(1, TopRightTrans.gameObject);
		NewComerGuideManager.Get().m_Dic [18].Add(2, TopRightTrans.gameObject);

		NewComerGuideManager.Get().m_Dic [16].Add(12, TopRightTrans.gameObject);
	}


	void Start ()
	{
		// Set before InitClose, which calls back into ZhuizongManager.
		ZhuizongManager.Get ().m_zzBroad = this;
		SetFont ();
		InitClose ();
		//检测是否doload
		new LoadCommond(Tickload);

	}
	/// <summary>
	/// Returns false while the MainBroad clone's task button is absent. On success it moves
	/// TopRight under that button at a fixed offset, stores the button's parent for Update, sends
	/// TaskGetPriseMsg with id -1218, sets the arrow and calls MainManager.SetZhuiZongBut.
	/// </summary>
	bool Tickload()
	{
		//找到mainleft的5task按钮，并赋予父子关系
		Transform bottomL = transform.parent.Find("MainBroad(Clone)/M_Left/left/Button(5task)");

		if (bottomL == null)
			return false;
			
		TopRightTrans.parent = bottomL;
		TopRightTrans.localPosition = new Vector3(-73.0f,-27.576f,0);
		// Update does nothing until this is set, so sliding starts only after Tickload succeeds.
		mainleftTrans = bottomL.parent;

		TaskGetPriseMsg tgpm = new TaskGetPriseMsg();
		tgpm.taskID = -1218;
		tgpm.Send();

		ChangeArrow(ZhuizongManager.Get ().m_curAnimShow);

		//检测跳转
		MainManager.Get().SetZhuiZongBut();

		return true;
	}
	
	void SetFont ()
	{
		// DontRequireReceiver lets children without SetLabel or SetLabelSize ignore these calls.
		gameObject.BroadcastMessage ("SetLabel", GameUI.Get ().m_MyFont,SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage ("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	//隐藏任务链
	public void InitClose()
	{
		m_zhuxianObj.SetActiveRecursively(false);
		m_zhuxianObj.transform.localScale = Vector3.zero;

		m_xunhuanObj.SetActiveRecursively(false);
		m_xunhuanObj.transform.localScale = Vector3.zero;
	
		m_skyObj.SetActiveRecursively(false);
		m_skyObj.transform.localScale = Vector3.zero;

		// Only goals holding a nonzero task id are passed on, and each may be refilled there.
		foreach (ZhuizongGoal zzg in m_zzYijieList) 
		{
			if(zzg.ts!=null && zzg.ts.taskID!=0)
			{
				RemoveZhuizongYijie(zzg);
			}
		}
		
		if (GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList != null) 
		{
			for(int i=0; i<GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; ++i)
			{
				// Rebuilds the slots from the player's current task list.
				ZhuizongManager.Get().AddYijieZZ(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID);
			}
		}

		//控制循环任务显示第一个
		LoopTaskManager.Get().CheckLoopTaskState();

		//控制天界任务显示第一个
		SkyTaskManager.Get().CheckSkyTaskState();

		SortZZUI ();
	}

	// Update is called once per frame
	void Update () 
	{
		if(mainleftTrans != null)
		{
			if(ZhuizongManager.Get().m_curAnimShow)
			{
				// Moves one step per frame past the target, then the next check snaps to showV3,
				// resetting y and z too; the hide branch mirrors this.
				if(mainleftTrans.localPosition.x < showV3.x)
				{
					mainleftTrans.Translate(Vector3.right*animspeed);
				}
				if(mainleftTrans.localPosition.x > showV3.x)
				{
					mainleftTrans.localPosition = showV3;
				}
			}
			else
			{
				if(mainleftTrans.localPosition.x > hideV3.x)
				{
					mainleftTrans.Translate(Vector3.left*animspeed);
				}
				if(mainleftTrans.localPosition.x < hideV3.x)
				{
					mainleftTrans.localPosition = hideV3;
				}
			}

		}
	}

	//是否有新的目标需要加入到一级界面
	public void AddZhuizongYijie(int taskid)
	{
		// Looks among tracked tasks first; only the first loop or first sky id falls back to the
		// task table. An unresolved id changes nothing.
		TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
		if(ts == null && taskid == WindowTaskManager.Get().firstXunHuanTask)
		{
			ts = WindowTaskManager.Get ().ReadFromTaskTable (WindowTaskManager.ParseInttoString (taskid,4),0);
		}

		if(ts == null && taskid == WindowTaskManager.Get().firstSkyTask)
		{
			ts = WindowTaskManager.Get ().ReadFromTaskTable (WindowTaskManager.ParseInttoString (taskid,4),0);
		}

		GameObject zzInst = null;

		if(ts!=null)
		{
			// Those two ids take their own slots whatever their type; any other type outside 1,
			// loop or sky gets no slot. Example: task 1001 named Q with countZhuXian 0 makes the
			// slot a0-1001Q, and countZhuXian becomes 1.
			if(taskid == WindowTaskManager.Get().firstXunHuanTask)
			{
				zzInst = m_xunhuanObj;
				zzInst.name = "e"+(countQiTa++)+"-"+ts.taskID + ts.taskName;
			}
			else if(taskid == WindowTaskManager.Get().firstSkyTask)
			{
				zzInst = m_skyObj;
				zzInst.name = "s"+(countSky++)+"-"+ts.taskID + ts.taskName;
			}
			else
			{
				switch(ts.taskType)
				{
				case 1:
					zzInst = m_zhuxianObj;
					zzInst.name = "a"+(countZhuXian++)+"-"+ts.taskID+ts.taskName;
					break;
				case (int)TaskTypeDefine.TaskType_XunHuan:
					zzInst = m_xunhuanObj;
					zzInst.name = "e"+(countQiTa++)+"-"+ts.taskID + ts.taskName;
					break;
				case (int)TaskTypeDefine.TaskType_Sky:
					zzInst = m_skyObj;
					zzInst.name = "s"+(countSky++)+"-"+ts.taskID + ts.taskName;
					break;
				} 
			}

			if(zzInst!=null)
			{
				// The slot object is reused, not cloned: it just takes the new task.
				zzInst.transform.localScale = Vector3.one;

				
				ZhuizongGoal zzg = zzInst.GetComponent<ZhuizongGoal>();
				zzg.ts = ts;
				ShowTaskGoalYijie(zzg);
				zzInst.SetActiveRecursively(true);
				SortZZUI();
			}
		}
	}

	//是否有新的目标需要加入到二级界面
	public void AddZhuizongKejie(int taskid)
	{

	}

	//移除一级目标
	public bool RemoveZhuizongYijie(ZhuizongGoal zzg)
	{
		// Clears and hides the slot matching the goal's category, then loads the next other task
		// of that category from m_yijieTaskList into zzg and shows the slot again. The main search
		// skips the first loop id.
		if (zzg.ts.taskType == 1 && zzg.ts.taskID != WindowTaskManager.Get().firstXunHuanTask && zzg.ts.taskID != WindowTaskManager.Get().firstSkyTask)
		{
			m_zhuxianObj.GetComponent<ZhuizongGoal>().Clear ();
			m_zhuxianObj.SetActiveRecursively(false);
			m_zhuxianObj.transform.localScale = Vector3.zero;

			List<TaskStruct> tsList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
			if(tsList.Count>0)
			{
				for(int i=0;i<tsList.Count;++i)
				{
					if(zzg.ts != tsList[i] && tsList[i].taskType==1 && tsList[i].taskID!=WindowTaskManager.Get().firstXunHuanTask)
					{
						zzg.Clear();
						zzg.ts = tsList[i];
						UpdateZhuizongYijie(zzg);
						m_zhuxianObj.SetActiveRecursively(true);
						m_zhuxianObj.transform.localScale = Vector3.one;
						break;
					}
				}
			}
		else
			{
				m_zhuxianObj.GetComponent<ZhuizongGoal>().Clear();
				m_zhuxianObj.SetActiveRecursively(false);
				m_zhuxianObj.transform.localScale = Vector3.zero;
			}

		}
		else if(zzg.ts.taskType == (int)TaskTypeDefine.TaskType_XunHuan || zzg.ts.taskID == WindowTaskManager.Get().firstXunHuanTask)
		{
			{
				m_xunhuanObj.GetComponent<ZhuizongGoal>().Clear ();
				m_xunhuanObj.SetActiveRecursively(false);
				m_xunhuanObj.transform.localScale = Vector3.zero;

				List<TaskStruct> tsList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
				if(tsList.Count>0)
				{
					for(int i=0;i<tsList.Count;++i)
					{
						// && binds before ||: any other entry of loop type or carrying the first
						// loop id qualifies.
						if(zzg.ts != tsList[i] && tsList[i].taskType==(int)TaskTypeDefine.TaskType_XunHuan || zzg.ts != tsList[i] && tsList[i].taskID==WindowTaskManager.Get().firstXunHuanTask)
						{
							zzg.Clear();
							zzg.ts = tsList[i];
							m_xunhuanObj.SetActiveRecursively(true);
							m_xunhuanObj.transform.localScale = Vector3.one;
							UpdateZhuizongYijie(zzg);
							break;
						}
				}
			}
		}
		}
		else if(zzg.ts.taskType == (int)TaskTypeDefine.TaskType_Sky || zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
		{
			{
				m_skyObj.GetComponent<ZhuizongGoal>().Clear();
				m_skyObj.SetActiveRecursively(false);
				m_skyObj.transform.localScale = Vector3.zero;

				List<TaskStruct> tsList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
				if(tsList.Count>0)
				{
					for(int i=0;i<tsList.Count;++i)
					{
						if(zzg.ts != tsList[i] && tsList[i].taskType==(int)TaskTypeDefine.TaskType_Sky)
						{
							zzg.Clear();
							zzg.ts = tsList[i];
							m_skyObj.SetActiveRecursively(true);
							m_skyObj.transform.localScale = Vector3.one;
							UpdateZhuizongYijie(zzg);
							break;
						}
					}
				}
			}

		}

		SortZZUI ();

		// Returns true in every case.
		return true;
	}

	//移除二级目标
	public bool RemoveZhuizongKejie(ZhuizongGoal zzg)
	{
		return true;
	}

	//更新一级目标
	public void UpdateZhuizongYijie(ZhuizongGoal zzg)
	{
		ShowTaskGoalYijie(zzg);
		SortZZUI ();
	}

	//更新二级目标
	public void UpdateZhuizongKejie(ZhuizongGoal zzg)
	{
	}

	//请求服务器数据成功后，赋值目标界面
	void ShowTaskGoalYijie(ZhuizongGoal zzg)
	{
		// Titles use a dictionary prefix chosen by type, overridden for the first loop and sky
		// ids. Finished goals show m_Lingqu; others show details via ZhuizongManager. Finally,
		// tasks outside the current map type are hidden.
		zzg.gameObject.SetActiveRecursively(true);

		zzg.transform.localScale = Vector3.one;
		zzg.m_TitleLabel.text = zzg.ts.taskName;
		switch(zzg.ts.taskType)
		{
		case 1:
			//针对 主线任务后修改目标名称为 主线任务+名称
			zzg.m_TitleLabel.text = GameUI.Get().GetDicText(12559) + zzg.ts.taskName;
			break;
		case (int)TaskTypeDefine.TaskType_XunHuan:
			zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10647) + zzg.ts.taskName;
			break;
		case (int)TaskTypeDefine.TaskType_Sky:
			zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10648) + zzg.ts.taskName;
			break;
		}

		if(zzg.ts.taskID == WindowTaskManager.Get().firstXunHuanTask)
		{
			zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10647) + zzg.ts.taskName;
		}
		else if(zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
		{
			zzg.m_TitleLabel.text = GameUI.Get().GetDicText(10648) + zzg.ts.taskName;
		}
		zzg.m_TitleLabel.color = TaskTitleColor(zzg.ts);

		if (zzg.ts.taskState == (int)Task_State.TASK_DONE_NOT_DRAWPRIZE) 
		{
			zzg.m_Lingqu.localScale = Vector3.one;
			zzg.m_GoalPivot.transform.localScale = Vector3.zero;

			// A bare counter holds no prefix letter, so the goal is renamed with a prefix once it
			// is no longer finished.
			zzg.name = countFinish.ToString();
			countFinish ++;
		} 
		else 
		{
			zzg.m_Lingqu.localScale = Vector3.zero;
			zzg.m_GoalPivot.transform.localScale = Vector3.one;
			
			// A name already holding a prefix letter keeps its counter.
			if(!zzg.name.Contains("a") && !zzg.name.Contains("b") && !zzg.name.Contains("c") && !zzg.name.Contains("d") && !zzg.name.Contains("e") && !zzg.name.Contains("s"))
			{
				switch(zzg.ts.taskType)
				{
				case 1:
					zzg.name = "a" + (countZhuXian++) + "-" + zzg.ts.taskID + zzg.ts.taskName;
					break;
				case (int)TaskTypeDefine.TaskType_XunHuan:
					zzg.name = "e" + (countQiTa++) + "-" + zzg.ts.taskID + zzg.ts.taskName;
					break;
				case (int)TaskTypeDefine.TaskType_Sky:
					zzg.name = "s" + (countSky++) + "-" + zzg.ts.taskID + zzg.ts.taskName; 
					break;
				} 
			}

			ZhuizongManager.Get().ShowTaskGoalDetail(zzg.ts,zzg.m_GoalPivot,m_GoalRight,zzg.m_ContentLabel);
		}

		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			if(zzg.ts.taskID != WindowTaskManager.Get().firstSkyTask)
			{
				if(	zzg.ts.taskType == (int)TaskTypeDefine.TaskType_ZhuXian || zzg.ts.taskType == (int)TaskTypeDefine.TaskType_XunHuan)
				{
					zzg.gameObject.SetActiveRecursively(false);
				}
			}
		}
		else
		{
			if(	zzg.ts.taskType == (int)TaskTypeDefine.TaskType_Sky || zzg.ts.taskID == WindowTaskManager.Get().firstSkyTask)
			{
				zzg.gameObject.SetActiveRecursively(false);
			}
		}
	}

	public void SortZZUI()
	{
		if(GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			bool existzhuxian = false;
			List<TaskStruct> tsList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
			if(tsList.Count>0)
			{
				for(int i=0; i<tsList.Count; ++i)
				{
					// Any tracked type 1 task other than the first loop puts main at v1 and loop
					// at v2; otherwise loop moves up to v1.
					if(tsList[i].taskType==1 && tsList[i].taskID != WindowTaskManager.Get().firstXunHuanTask)
					{
						existzhuxian = true;
						break;
					}
				}
			}
			
			if(existzhuxian)
			{
				m_zhuxianObj.transform.localPosition = v1;
				m_xunhuanObj.transform.localPosition = v2;
			}
			else
			{
				m_xunhuanObj.transform.localPosition = v1;
			}
			
			// Activation is forced here, so scale alone decides whether an empty slot shows.
			m_zhuxianObj.SetActiveRecursively(true);
			m_xunhuanObj.SetActiveRecursively(true);
			m_skyObj.SetActiveRecursively(false);
		}
		else
		{
			m_zhuxianObj.SetActiveRecursively(false);
			m_xunhuanObj.SetActiveRecursively(false);
			m_skyObj.SetActiveRecursively(true);
		}
	}

	//set taskgoaltitle color 
	Color TaskTitleColor(TaskStruct ts)
	{

		// Null gives black, ZhuXian green, and other tasks a color by quality 1 to 4, with white
		// for any other quality.
		if(ts == null)
			return Color.black;
		if(ts.taskType == (int)TaskTypeDefine.TaskType_ZhuXian)
		{
			if (ts.taskState == (int)Task_State.TASK_DONE_NOT_DRAWPRIZE) 
			{
				return Color.green;
			}
			else
			{
				return Color.green;
			}
		}
		else
		{
			switch(ts.taskQuality)
			{
			case 1:
				return Color.green;
			case 2:
				return new Color32((byte)(0),(byte)(200),(byte)(250),(byte)(255));
			case 3:
				return new Color32((byte)(200),(byte)(0),(byte)(250),(byte)(255));
			case 4:
				return new Color32((byte)(250),(byte)(150),(byte)(0),(byte)(255));
			}
			
			return Color.white;
		}
	}

	void AnimShow()
	{
		// Forwards to ZhuizongManager.AnimShow.
		ZhuizongManager.Get ().AnimShow ();
	}

	//改变显示方向
	public void ChangeArrow(bool show)
	{
		// jiantouzuo is used while shown, jiantouyou while hidden.
		if(show)
			m_arrowSprite.spriteName = "jiantouzuo";
		else
			m_arrowSprite.spriteName = "jiantouyou";
	}
}
