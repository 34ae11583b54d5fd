/*
 * Runs a task board window: Start registers the window with WindowTaskManager, fills the task list
 * from the player's m_yijieTaskList, shows the first task, and then continues any network messages
 * queued in the manager before the window was ready. Showing a task highlights its title and marks
 * it read. It then fills the reward labels and lays out up to three prize icons. ShowTaskGoal sets
 * the claim and give-up buttons from the shown task's state and type. The new-task and
 * finished-task notices hide themselves through Update once m_eTimer reports noticeInterval
 * seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WindowTaskBroad : MonoBehaviour 
{
	
	public ListItemTask m_listItemTask;
	public UIAtlas m_taskAtlas;
	UIFont font;
	
	public GameObject m_MainBroadObj;
	public GameObject m_TaskDetailObj;
	public GameObject m_DetailObj;
	public GameObject m_GoalObj;
	public GameObject m_ItemPrizeObj;
	public GameObject m_OtherPrizeObj;
	public GameObject m_PrizeItems;
	public UILabel m_DetailLabel;
	public UILabel m_ExpLabel;
	public UILabel m_GoldLabel;
	public UILabel m_PointLabel;
	public UILabel m_BinghunLabel;//兵魂
	public GameObject m_GoalPivotObj;
	public Transform m_GoalRight;
	
	/// <summary>
	/// Title color for the selected task; every other title is reset to white in ShowTaskDetail.
	/// </summary>
	Color m_clickColor  = new Color32(198,198,111,255);
	
	public GameObject equPrizeObj;
	public GameObject itemPrizeObj;
	public GameObject skillPrizeObj;
	public GameObject m_lingquObj;
	public GameObject m_giveupObj;
	/// <summary>
	/// Claim button positions: m_center when it stands alone, m_left with the give-up button placed
	/// at m_right.
	/// </summary>
	Vector3 m_center  = new Vector3(228.903f,-274.0739f,0);
	Vector3 m_left    = new Vector3(126.924f,-274.0739f,0);
	Vector3 m_right   = new Vector3(330.882f,-274.0739f,0);
	
	public Transform lefttrans;
	public Transform centertrans;
	public Transform righttrans;
	
	/// <summary>
	/// Drives the notices: ShowNewNotice and ShowFinishNotice restart it, and Update hides both
	/// notices after noticeInterval (2 seconds).
	/// </summary>
	ETimer m_eTimer = new ETimer();
	float noticeInterval = 2.0f;
	
	public GameObject m_NewTaskObj;
	public GameObject m_FinishObj;
	public GameObject m_GrayObj;
	public GameObject m_giveupGrayObj;
	
	/// <summary>
	/// Set to true only at the end of Start, after the list and detail view are built.
	/// </summary>
	public bool startok = false;
	
	/// <summary>
	/// Task whose details are on screen; ResetDetailShowed sets it back to null.
	/// </summary>
	public TaskStruct m_curShowTask;
	List<TaskTitleButton> tempTitleBtnList;
	ListItem tempListItem;
	Table  m_awardTable;
	void Start () 
	{
		GameUI.Get().m_GameList.Add(WindowTaskManager.Get() as object);
		// Read before InitClose hides the window, so the final check in Start uses the open state
		// as it was on entry.
		bool opening = WindowTaskManager.Get().m_isOpen;
		
		WindowTaskManager.Get().m_windowTaskBroad = this;
		
		m_taskAtlas = m_MainBroadObj.transform.FindChild("Scroll Bar/Background").GetComponent<UISprite>().atlas;
		
		font  = GameUI.Get().m_MyFont;
		SetFont();
		
		// ShowTaskDetail later fetches BagItemBroad from these two objects. The skill prize uses
		// only its UISprite and gets none.
		equPrizeObj.AddComponent<BagItemBroad>();
		itemPrizeObj.AddComponent<BagItemBroad>();
		
		if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList != null)
		{
			for(int i = 0 ; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count ; i ++)
			{
				m_listItemTask.AddTaskItem(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i]);
			}
		}
		// Must be loaded before ShowFirstTaskDetail, which can reach ShowTaskDetail and read this
		// table for type 5 tasks.
		m_awardTable = TableManager.Get().GetTableFrom("loop_task_award");
		
		ShowFirstTaskDetail(false);
		
		InitClose();
		
		startok = true;
		
		// Queued messages are continued in list order and then cleared, so each one runs once.
		if(WindowTaskManager.Get().recvMsgList.Count != 0)
		{
			foreach(NetMsg msg in WindowTaskManager.Get().recvMsgList)
			{
				msg.ContinueMsg();
			}
			WindowTaskManager.Get().recvMsgList.Clear();
		}
		
		// Reopens the window if a tracked task is waiting to be shown or the window was open when
		// Start began.
		if(WindowTaskManager.Get().m_zzShowTask != null || opening)
		{
			WindowTaskManager.Get().Show(true);
		}
	}
	
	void SetFont()
	{
		// Pushes the shared font and size 22 to every child that has a SetLabel or SetLabelSize
		// receiver; children without one are ignored.
		gameObject.BroadcastMessage("SetLabel",font, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Hides the window along with the notice and gray overlays.
	/// </summary>
	public void InitClose()
	{
		WindowTaskManager.Get().Show(false);
		m_NewTaskObj.active  = false;
		m_FinishObj.active = false;
		m_GrayObj.active   = false;
	}
	
	void Update () 
	{
		// Both notices are hidden together, whichever one was shown.
		if(m_eTimer.TimePass(noticeInterval))
		{
			m_eTimer.Stop();
			m_NewTaskObj.active  = false;
			m_FinishObj.active = false;
		}
	}
	
	/// <summary>
	/// If the list item for the current task's type is not selected, a click is simulated on its
	/// radio button before the current task is cleared.
	/// </summary>
	public void ResetDetailShowed()
	{
		if(m_curShowTask != null)
		{
			tempListItem = m_listItemTask.MatchListItem(m_curShowTask.taskType);
			if(!tempListItem.m_radioButton.State)
			{
				tempListItem.m_radioButton.SendMessage("OnClick",null,SendMessageOptions.DontRequireReceiver);
	    	}
			m_curShowTask = null;
		}
	}
	
	/// <summary>
	/// Hides by scaling to zero instead of deactivating, so the objects keep their active state.
	/// </summary>
	void ClearUI(bool clear)
	{
		if(clear)
		{
			m_TaskDetailObj.transform.localScale = Vector3.zero;
			m_giveupObj.transform.localScale = Vector3.zero;
			m_lingquObj.transform.localScale = Vector3.zero;
		}
		else
		{
			m_TaskDetailObj.transform.localScale = Vector3.one;
			m_giveupObj.transform.localScale = Vector3.one;
			m_lingquObj.transform.localScale = Vector3.one;
		}
	}    
	
	/// <summary>
	/// Scans the type groups in order. The first group that has any titles gets its radio button
	/// clicked, and its last title is shown. For groups holding 0, 3 and 2 titles, group 1 is
	/// chosen and index 2 is shown. If every group is empty, the detail view stays at scale zero.
	/// </summary>
	public void ShowFirstTaskDetail(bool isreset)
	{
		if(isreset)
		{
			ResetDetailShowed();
		}
		
		ClearUI(true);
		for (int i = 0; i < m_listItemTask.m_allTypeList.Count; i++) 
		{
			tempTitleBtnList  =  m_listItemTask.m_allTypeList[i].m_taskTitleBtnList;
			if (tempTitleBtnList.Count > 0) 
			{
				int index = tempTitleBtnList.Count-1;
				m_listItemTask.m_allTypeList[i].m_radioButton.gameObject.SendMessage("OnClick",null,SendMessageOptions.DontRequireReceiver);
				ShowTaskDetail(tempTitleBtnList[index].m_taskStruct);
				ClearUI(false);
				return;
			}
		}
	}
	
	/// <summary>
	/// Clears the pending tracked task so it is shown only this once. taskType is used directly as
	/// an index into m_allTypeList.
	/// </summary>
	public void ShowSpecificTask(TaskStruct ts)
	{
		WindowTaskManager.Get().m_zzShowTask = null;
		
		ResetDetailShowed();
		m_TaskDetailObj.SetActiveRecursively(false);
		m_listItemTask.m_allTypeList[ts.taskType].m_radioButton.gameObject.SendMessage("OnClick",null,SendMessageOptions.DontRequireReceiver);
		ShowTaskDetail(ts);
	}
	
	/// <summary>
	/// Finds the task's title button and sets its badge: "finish" for state 4, "new" if the task is
	/// unread, hidden otherwise. The break leaves only the inner loop, so later groups are still
	/// searched and the last match wins.
	/// </summary>
	public void UpdateTaskTitle(TaskStruct ts)
	{
		if(ts != null)
		{
			UISprite m_stateSprite = null;
			for (int i = 0; i < m_listItemTask.m_allTypeList.Count; i++) 
			{
				tempTitleBtnList  =  m_listItemTask.m_allTypeList[i].m_taskTitleBtnList;
				for (int j = 0; j < tempTitleBtnList.Count; j++) 
				{
					if(tempTitleBtnList[j].m_taskStruct == ts)
					{
						m_stateSprite = tempTitleBtnList[j].m_stateSprite;
						break;
					}
				}
			}
			if(m_stateSprite != null)
			{
				if(ts.taskState == 4)
				{
					m_stateSprite.color = Color.white;
					m_stateSprite.spriteName = "finish";
					m_stateSprite.enabled = true;
				}		
				else if(!ts.m_isread)
				{
					m_stateSprite.color = Color.white;
					m_stateSprite.spriteName = "new";
					m_stateSprite.enabled = true;
				}
				else
				{
					m_stateSprite.color = Color.clear;
					m_stateSprite.enabled = false;
				}
			}
		}
	}
	
	public void ShowTaskDetail(TaskStruct ts) 
	{
		if(ts != null)
		{
			UISprite m_stateSprite = null;
			for (int i = 0; i < m_listItemTask.m_allTypeList.Count; i++) 
			{
				tempTitleBtnList  =  m_listItemTask.m_allTypeList[i].m_taskTitleBtnList;
				for (int j = 0; j < tempTitleBtnList.Count; j++) 
				{
					if(tempTitleBtnList[j].m_taskStruct == ts)
					{
						tempTitleBtnList[j].m_titleLabel.color = m_clickColor;
						m_stateSprite = tempTitleBtnList[j].m_stateSprite;
					}
					else
					{
						tempTitleBtnList[j].m_titleLabel.color = Color.white;
					}
				}
			}
			
			m_curShowTask = ts;
			
			// Because the task is marked read before the badge update below, the badge here is
			// either "finish" (state 4) or hidden.
			ts.m_isread = true;
			
			if(m_stateSprite != null)
			{
				if(ts.taskState == 4)
				{
					m_stateSprite.color = Color.white;
					m_stateSprite.spriteName = "finish";
					m_stateSprite.enabled = true;
				}		
				else if(!ts.m_isread)
				{
					m_stateSprite.color = Color.white;
					m_stateSprite.spriteName = "new";
					m_stateSprite.enabled = true;
				}
				else
				{
					m_stateSprite.color = Color.clear;
					m_stateSprite.enabled = false;
				}
			}
			
			if(!m_TaskDetailObj.active)
			{
				m_TaskDetailObj.SetActiveRecursively(true);
			}
			
			m_DetailLabel.text = ts.taskDiscribe;
			
			// Type 5 rewards come from loop_task_award: the row is the accept level and the
			// columns are rankNMoney and rankNExp, where N is the quality from 1 to 4. For
			// example, level 30 with quality 2 reads row "30" in columns rank2Money and rank2Exp.
			// Any other quality leaves both values at 1. The int cast truncates, so 1250.7 shows
			// as 1250.
			if(ts.taskType == 5)
			{
				double exp  =1;
				double gold =1;
				switch(ts.taskQuality)
				{
					case 1:
						gold = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank1Money"));
						exp  = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank1Exp"));
						break;
					case 2:
						gold = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank2Money"));
						exp  = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank2Exp"));
						break;
					case 3:
						gold = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank3Money"));
						exp  = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank3Exp"));
						break;
					case 4:
						gold = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank4Money"));
						exp  = Convert.ToDouble(m_awardTable.GetIniData(ts.acceptLevel.ToString(),"rank4Exp"));
						break;
				}
				m_GoldLabel.text = ((int)gold).ToString();
				m_ExpLabel.text  = ((int)exp).ToString();
			}
			else
			{
				m_GoldLabel.text = ts.goldPrize.ToString();
				m_ExpLabel.text  = ts.expPrize.ToString();
			}
			m_PointLabel.text = ts.pointPrize.ToString();
			m_BinghunLabel.text = ts.binghunPrize.ToString();
			
			ShowTaskGoal();
			
			// With no equipment, item or skill prize, the whole prize area is hidden.
			if(ts.profPrizeID == 0 && ts.itemPrizeID == 0 && ts.skillPrizeID == 0)
			{
				m_ItemPrizeObj.SetActiveRecursively(false);
			}
			else
			{
				// Collects the visible prize icons in the order equipment, item, skill, for slot
				// placement below.
				List<Transform> selctflaglist  =  new List<Transform>();
				
				m_ItemPrizeObj.SetActiveRecursively(true);

				if(ts.profPrizeID != 0)
				{
					equPrizeObj.GetComponent<BagItemBroad>().idForTask = ts.profPrizeID;
					equPrizeObj.GetComponent<BagItemBroad>().RefreshForTask(0);
					equPrizeObj.SetActiveRecursively(true);
					selctflaglist.Add(equPrizeObj.transform);
				}
				else
					equPrizeObj.SetActiveRecursively(false);
				
				if(ts.itemPrizeID != 0)
				{
					itemPrizeObj.GetComponent<BagItemBroad>().idForTask =ts.itemPrizeID;
					itemPrizeObj.GetComponent<BagItemBroad>().m_countLabel.text = ts.itemPrizeCount.ToString();
					itemPrizeObj.GetComponent<BagItemBroad>().RefreshForTask(0);
					itemPrizeObj.SetActiveRecursively(true);
					selctflaglist.Add(itemPrizeObj.transform);
				}
				else
					itemPrizeObj.SetActiveRecursively(false);

				if(ts.skillPrizeID != 0)
				{
					// The icon is changed only when the skill table returns a row; the transform
					// is added to the slot list either way.
					SkillAttr temp = SkillManager.Get().ReadFromSkillTable(ts.skillPrizeID, 0);
					if(temp != null)
					{
						skillPrizeObj.GetComponent<UISprite>().atlas = ShortcutManager.S_SKILLATLAS;
						skillPrizeObj.GetComponent<UISprite>().spriteName = temp.m_iconname;
					}
					selctflaglist.Add(skillPrizeObj.transform);
				}
				else
					skillPrizeObj.SetActiveRecursively(false);
				
				// Fills slots from the left. With only an item and a skill prize, the item goes to
				// lefttrans and the skill to centertrans.
				if(selctflaglist.Count == 1)
				{
					selctflaglist[0].localPosition = lefttrans.localPosition;
				}
				else if(selctflaglist.Count == 2)
				{
					selctflaglist[0].localPosition = lefttrans.localPosition;
					selctflaglist[1].localPosition = centertrans.localPosition;
				}
				else if(selctflaglist.Count == 3)
				{
					selctflaglist[0].localPosition = lefttrans.localPosition;
					selctflaglist[1].localPosition = centertrans.localPosition;
					selctflaglist[2].localPosition = righttrans.localPosition;
				}
			}
		}
	}
	
	/// <summary>
	/// Uses m_curShowTask, which ShowTaskDetail sets before calling this. The claim button accepts
	/// clicks only in state 4; otherwise its collider is off and the gray overlay shows.
	/// </summary>
	void ShowTaskGoal()
	{
		ZhuizongManager.Get().ShowTaskGoalDetail(m_curShowTask,m_GoalPivotObj,m_GoalRight,null);

		#region 接取
		if(m_curShowTask.taskState == 4)
		{
			m_lingquObj.transform.collider.enabled =true;
			m_GrayObj.active = false;
		}
		else
		{
			m_lingquObj.transform.collider.enabled =false;
			m_GrayObj.active = true;
		}
		#endregion
		
		#region 放弃
		// Only type 5 tasks get the give-up button, and the claim button then moves left to make
		// room for it.
		if(m_curShowTask.taskType == 5)
		{
			m_giveupObj.SetActiveRecursively(true);
			m_giveupObj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.white;
			m_giveupGrayObj.active = false;
			m_lingquObj.transform.localPosition = m_left;
			m_giveupObj.transform.localPosition = m_right;
		}
		else
		{
			m_giveupObj.SetActiveRecursively(false);
			m_giveupObj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.clear;
			m_giveupGrayObj.active = false;
			m_lingquObj.transform.localPosition = m_center;
		}
		#endregion
	}
	
	/// <summary>
	/// Restarts the hide timer and swaps out the finish notice. The z shift lands the notice at the
	/// board's z minus 2: with the board at z 0 and the notice at z 5, the delta is -5, the shift
	/// is -7, and the notice ends at z -2.
	/// </summary>
	public void ShowNewNotice()
	{
		m_eTimer.Stop();
		m_eTimer.Start();
		m_FinishObj.active = false;
		m_NewTaskObj.active  = true;
		float m_deltaLocalPositionZ = m_MainBroadObj.transform.localPosition.z
			-  m_NewTaskObj.transform.localPosition.z;
		m_NewTaskObj.transform.localPosition +=
			Vector3.forward * (m_deltaLocalPositionZ - 2);
	}
	
	/// <summary>
	/// Same placement as ShowNewNotice, for the finished-task notice.
	/// </summary>
	public void ShowFinishNotice()
	{
		m_eTimer.Stop();
		m_eTimer.Start();
		m_NewTaskObj.active  = false;
		m_FinishObj.active = true;
		float m_deltaLocalPositionZ = m_MainBroadObj.transform.localPosition.z
			-  m_FinishObj.transform.localPosition.z;
		m_FinishObj.transform.localPosition +=
			Vector3.forward * (m_deltaLocalPositionZ - 2);
	}
	
	/// <summary>
	/// Closing deactivates the whole board. Opening activates each child except TaskDetail, which
	/// ShowTaskDetail turns on once a task is shown. It then hides the scroll bar and shows either
	/// the pending tracked task or the first task.
	/// </summary>
	public void OpenMainBroad(bool isShow)
	{
		if(!isShow)
		{
			m_MainBroadObj.SetActiveRecursively(false);
			WindowTaskManager.Get().m_isOpen = false;
		}
		else
		{
			m_MainBroadObj.active = isShow;
			WindowTaskManager.Get().m_isOpen = true;
			int m_child =m_MainBroadObj.transform.GetChildCount();
			for(int i = 0 ; i < m_child ; i++)
			{
				if(m_MainBroadObj.transform.GetChild(i).name != "TaskDetail")
				{
					m_MainBroadObj.transform.GetChild(i).gameObject.SetActiveRecursively(true);
				}
			}
			m_MainBroadObj.transform.FindChild("Scroll Bar").GetComponent<UIScrollBar>().alpha = 0;
			
			if(WindowTaskManager.Get().m_zzShowTask == null)
			{
				ShowFirstTaskDetail(true);
			}
			else
			{
				ShowSpecificTask(WindowTaskManager.Get().m_zzShowTask);
			}
		}
	}
}
