/*
 * Drives the task-tracking panel and the NPC dialogue helpers. ZhuizongManager is a lazily created
 * singleton that passes add, remove and update requests for Yijie and Kejie entries to the board
 * held in m_zzBroad, finding entries by task id in the board's two lists. It also parses a task's
 * goal text into plain and braced sections and fills each section's counts, positions and map ids
 * from the TaskStruct. It then builds a coloured label string and keeps the last clickable section
 * per task id for GetTaskTrackSection, and turns the board's arrow animation on or off by map
 * type. GoAndTalk changes scene when needed and then walks to an NPC. NpcBaseTalk holds paged NPC
 * and player lines that subclasses fill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// m_zzBroad is a public field that this class never assigns. Until it is set, every board
/// operation here does nothing, and only m_isOpen and the one-time load request are recorded.
/// </summary>
public class ZhuizongManager:UIBase
{

	#region ZhuData
	
	private static ZhuizongManager m_Manager = null;
	
	/// <summary>
	/// The instance is created with new on the first call, and every later call returns that same
	/// object.
	/// </summary>
	public static ZhuizongManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new ZhuizongManager();
		}
		
		return m_Manager;
	}
	
	/// <summary>
	/// m_SrcName is the resource name that Show passes to EUI.Load the first time the panel is
	/// shown.
	/// </summary>
	public override void Init ()
	{
		m_Name = "ZhuizongManager";
		m_SrcName = "ZhuizongBroad";
	}	
	
	/// <summary>
	/// m_is_SendLoad makes sure the load request goes out only once. When the board is not loaded
	/// yet, only m_isOpen changes, so a later Show call is needed to activate it. Each time the
	/// board is shown, InitClose runs after activation.
	/// </summary>
	public override void Show (bool isShow)
	{
		m_isOpen = isShow;
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(m_zzBroad != null)
		{
			m_zzBroad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				m_zzBroad.InitClose();
			}
		}
	}
	
	public ZhuizongNewBroad m_zzBroad;
	
	/// <summary>
	/// If no matching entry exists, the board builds a new one. Otherwise the entry's TaskStruct is
	/// taken again from WindowTaskManager before UpdateYijieZZ redraws it, so the entry shows the
	/// current task data.
	/// </summary>
	public void AddYijieZZ(int taskid)
	{
		ZhuizongGoal zzg = FindYijieZZGByID (taskid);
		if(zzg == null && m_zzBroad != null)
		{

			m_zzBroad.AddZhuizongYijie(taskid);
		}
		else if(m_zzBroad != null)
		{
			zzg.ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
			UpdateYijieZZ(taskid);
		}
	}
	/// <summary>
	/// Does nothing when the id has no entry or the board is missing, so repeated calls for the
	/// same id are harmless.
	/// </summary>
	public void RemoveYijieZZ(int taskid)
	{
		ZhuizongGoal zzg = FindYijieZZGByID (taskid);
		if(zzg != null && m_zzBroad != null)
		{
			m_zzBroad.RemoveZhuizongYijie (zzg);
		}
	}
	public void UpdateYijieZZ(int taskid)
	{
		ZhuizongGoal zzg = FindYijieZZGByID (taskid);
		if(zzg != null && m_zzBroad != null)
		{
			m_zzBroad.UpdateZhuizongYijie (zzg);
		}
	}
	
	/// <summary>
	/// The board entry is added only when WindowTaskManager.AddNewKejieTask returns true. The call
	/// is skipped entirely when FindYijieZZGByID already finds an entry for the id.
	/// </summary>
	public void AddKejieZZ(int taskid)
	{
		ZhuizongGoal zzg = FindYijieZZGByID (taskid);
		if(zzg == null && m_zzBroad != null)
		{
			bool isBig = WindowTaskManager.Get().AddNewKejieTask(taskid);
			if(isBig)
			{
				m_zzBroad.AddZhuizongKejie(taskid);
			}
		}
	}
	/// <summary>
	/// Order of steps: the entry leaves m_zzKejieList first, then the board removes its UI, then
	/// WindowTaskManager drops the task.
	/// </summary>
	public void RemoveKejieZZ(int taskid)
	{
		ZhuizongGoal zzg = FindKejieZZGByID (taskid);
		if(zzg != null && m_zzBroad != null)
		{
			m_zzBroad.m_zzKejieList.Remove(zzg);
			m_zzBroad.RemoveZhuizongKejie(zzg);
			WindowTaskManager.Get().RemoveKejieTask(taskid);
		}
	}
	
	/// <summary>
	/// Linear search that returns the first entry whose TaskStruct has the given id. Entries with a
	/// null ts are skipped. Returns null when there is no board or no match.
	/// </summary>
	private ZhuizongGoal FindKejieZZGByID(int taskid)
	{
		if(m_zzBroad != null)
		{
			for(int i = 0; i < m_zzBroad.m_zzKejieList.Count; i++)
			{
				if(m_zzBroad.m_zzKejieList[i].ts != null && taskid == m_zzBroad.m_zzKejieList[i].ts.taskID)
				{
					return m_zzBroad.m_zzKejieList[i];
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Unlike the Kejie search, an entry also needs a non-empty title label text to match. Entries
	/// with an empty title count as absent, so AddYijieZZ will ask the board for a new entry
	/// instead of updating them.
	/// </summary>
	private ZhuizongGoal FindYijieZZGByID(int taskid)
	{
		if(m_zzBroad != null)
		{
			for(int i = 0; i < m_zzBroad.m_zzYijieList.Count; i++)
			{
				if(m_zzBroad.m_zzYijieList[i].ts != null && taskid == m_zzBroad.m_zzYijieList[i].ts.taskID && m_zzBroad.m_zzYijieList[i].m_TitleLabel.text != string.Empty)
				{
					return m_zzBroad.m_zzYijieList[i];
				}
			}	
		}
		return null;
	}
	
	public static bool m_newLoopTask = false;

	#endregion

	#region Hyperlink
	/// <summary>
	/// Layout cursor shared by InsertChar and InsertMultiInfo. ShowTaskGoalDetail resets it to zero
	/// and resets x at the start of each goal line.
	/// </summary>
	private Vector3 pos = Vector3.zero;
	/// <summary>
	/// Running counter used only to give each created GameObject a numbered name. It is never reset
	/// here, so the numbers keep growing across calls.
	/// </summary>
	private int charcount;
	/// <summary>
	/// Height of the current goal line. Zero means no character has been placed on the line yet.
	/// </summary>
	private float lineheight;
	
	/// <summary>
	/// Sum of the heights of the goal lines already laid out. Each new line starts at y =
	/// -TotalHeight.
	/// </summary>
	private float TotalHeight;

	/// <summary>
	/// Marker characters that ShowTaskGoalDetail inserts around braced sections so that IndexOfAny
	/// can split a goal line at them.
	/// </summary>
	private char[] charlist = {'Ф','Й'};
	public Transform m_GoalRight;
	/// <summary>
	/// Colour of clickable characters, the same RGB value as the "E4E432" tag used in the label
	/// string.
	/// </summary>
	private Color m_clickColor = new Color32(228,228,50,255);
	/// <summary>
	/// A single reused section object that holds the count and current count of the most recent
	/// counted goal. At the end of each line it is appended as the "(cur/count)" text.
	/// </summary>
	private TaskTrackSection lastSection = new TaskTrackSection();
	
	private List<TaskTrackSection> seclist = new List<TaskTrackSection>();
	/// <summary>
	/// One section per task id. A later registration for the same id replaces the earlier one.
	/// </summary>
	private Dictionary<int, TaskTrackSection> m_taskTrackSectionDic = new Dictionary<int, TaskTrackSection>();

	/// <summary>
	/// Creates one UILabel GameObject per character under go and places each at the shared cursor,
	/// wrapping at m_GoalRight's x. For example, with a right edge of 200 and a 22-wide character
	/// at pos.x 190, 190+22 &gt; 200, so x resets to 0 and y drops by the character height.
	/// </summary>
	private void InsertChar(GameObject go,string text)
	{
		foreach(char c in text.ToCharArray())
		{
			string str = c.ToString();
			charcount++;
			GameObject objChar = new GameObject(charcount + "char-" + str);

			objChar.transform.parent = go.transform;
			objChar.layer = go.layer;
			objChar.transform.localRotation = Quaternion.identity;
			objChar.transform.localScale = Vector3.one;
			
			UILabel cclabel = NGUITools.AddWidget<UILabel>(objChar);
			cclabel.pivot = UIWidget.Pivot.BottomLeft;
			
			cclabel.SetLabel(GameUI.Get().m_MyFont,-1);
			cclabel.SetLabelSize(22);
			cclabel.text = str;
			cclabel.depth = 1;
			cclabel.color = Color.white;
			cclabel.cachedTransform.localPosition = Vector3.zero;
			// Character cell size is the label's relative size scaled by the font size 22, plus 2
			// pixels of line spacing. For example, relativeSize (1,1) gives a 22 by 24 cell.
			Vector2 CharSize = cclabel.relativeSize * 22;
			CharSize.y += 2;
			
			Vector3 fuwei = Vector3.zero;
			
			// The first character of a line sets the line height and puts y at the line's top,
			// -TotalHeight.
			if(lineheight == 0)
			{
				lineheight = CharSize.y;
				pos.y = -TotalHeight;
			}

			// Wrapping adds the character height to lineheight, so a line that wraps twice counts
			// three rows toward TotalHeight.
			if(pos.x + CharSize.x > m_GoalRight.localPosition.x)
			{
				fuwei.y = CharSize.y;
				fuwei.x = 0;
				pos.x = 0;
				lineheight += CharSize.y;
				fuwei = new Vector3(0,0,0);
				pos.y -= CharSize.y;
			}
			
			objChar.transform.localPosition = pos; 
			pos.x += CharSize.x;
		}
	}
	/// <summary>
	/// Builds a clickable hyperlink from ttsec.strName. Each character gets an invisible underscore
	/// label behind it and a visible label with a box collider and a TaskLink that points at ttsec.
	/// The flag b selects white instead of the click colour.
	/// </summary>
	private void InsertMultiInfo(GameObject go,TaskTrackSection ttsec,bool b = false)
	{
		foreach(char c in ttsec.strName.ToCharArray())
		{
			string str = c.ToString();
			
			charcount++;
			GameObject barlabelgo = new GameObject(charcount+ "_");
			barlabelgo.transform.parent = go.transform;
			barlabelgo.layer = go.layer;
			barlabelgo.transform.localRotation = Quaternion.identity;
			barlabelgo.transform.localScale = Vector3.one;
			
			UILabel barlabel = NGUITools.AddWidget<UILabel>(barlabelgo);
			
			barlabel.pivot = UIWidget.Pivot.BottomLeft;
			
			barlabel.SetLabel(GameUI.Get().m_MyFont,-2);
			barlabel.SetLabelSize(22);
			
			// The byte length of the character sets the underline width: a one-byte character gets
			// one underscore, a longer one gets two, and zero bytes gets an empty label.
			int msgLength =  NetHelp.StringToByteArray (str).Length;
					
			if(msgLength == 1)
			{
				barlabel.text = "_";
			}
			else if(msgLength > 1)
			{
				barlabel.text = "__";
			}
			else
				barlabel.text = "";
			
			// The underline is coloured clear and sits at depth 0 under the character at depth 1,
			// 2 pixels lower.
			barlabel.color = Color.clear;
			barlabel.depth = 0;
			barlabel.cachedTransform.localPosition = Vector3.down * 2;
			barlabel.MakePixelPerfect();
			
			charcount++;
			GameObject objChar = new GameObject(charcount + "char-" + str);

			objChar.transform.parent = go.transform;
			objChar.layer = go.layer;
			objChar.transform.localRotation = Quaternion.identity;
			objChar.transform.localScale = Vector3.one;
			
			UILabel cclabel = NGUITools.AddWidget<UILabel>(objChar);
			cclabel.pivot = UIWidget.Pivot.BottomLeft;
			
			cclabel.SetLabel(GameUI.Get().m_MyFont,-1);
			cclabel.SetLabelSize(22);
			cclabel.text = str;
			cclabel.depth = 1;
			if(b)
				cclabel.color = Color.white;
			else
				cclabel.color = m_clickColor;
				
			cclabel.cachedTransform.localPosition = Vector3.zero;
			BoxCollider box1 = NGUITools.AddWidgetCollider(objChar);
			Vector3 fuwei1 = Vector3.zero;
			// Subtracting the collider centre's z from itself moves the collider centre to z = 0.
			fuwei1.z = -box1.center.z;
			box1.center += fuwei1;
			
			Vector2 CharSize = cclabel.relativeSize * 22;
			CharSize.y += 2;
			
			if(lineheight == 0)
			{
				lineheight = CharSize.y;
				pos.y = -TotalHeight;
			}

			if(pos.x + CharSize.x > m_GoalRight.localPosition.x)
			{
				fuwei1.y = CharSize.y;
				fuwei1.x = 0;
				pos.x = 0;
				lineheight += CharSize.y;
				fuwei1 = new Vector3(0,0,0);
				pos.y -= CharSize.y;
			}
			
			barlabelgo.transform.localPosition = pos; 
			objChar.transform.localPosition = pos; 
			pos.x += CharSize.x;
			
			// The collider covers exactly the character cell. Its centre is half the size because
			// the label pivot is bottom-left, so the cell runs from the position up and to the
			// right.
			box1.size = new Vector3(CharSize.x,CharSize.y,0);
			box1.center = new Vector3(CharSize.x/2,CharSize.y/2,0);
			TaskLink tl = objChar.AddComponent<TaskLink>();
			
			tl.ttsec = ttsec;
			// Precondition: go's parent must carry a TaskLink component, otherwise GetComponent
			// returns null and this line throws.
			go.transform.parent.GetComponent<TaskLink>().ttsec = ttsec;
		}
		// The section is registered after its characters are built, and it overwrites any earlier
		// section for the same task id.
		if(!m_taskTrackSectionDic.ContainsKey(ttsec.taskid))
			m_taskTrackSectionDic.Add(ttsec.taskid,ttsec);
		else
			m_taskTrackSectionDic[ttsec.taskid] = ttsec;
	}
	/// <summary>
	/// Parses ts.taskGoal into sections for each goal line, resolves each braced section against
	/// the TaskStruct, and adds a progress section. When taskLabel is given, it writes the coloured
	/// text to the label and records the clickable sections. The shared layout state is reset
	/// first.
	/// </summary>
	public void ShowTaskGoalDetail(TaskStruct ts,GameObject goalPivot, Transform goalRight,UILabel taskLabel = null)
	{
		m_GoalRight = goalRight;
		lineheight = 0;
		TotalHeight = 0;
		pos = Vector3.zero;
		// The separator is the two characters backslash and n, not a newline character. Empty
		// pieces, such as the piece after a trailing separator, are skipped.
		string[] ss = ts.taskGoal.Split(new string[]{"\\n"}, StringSplitOptions.None);
		if(ss!=null && ss.Length > 0)
		{
			for(int i = 0; i < ss.Length; i++)
			{
				if(ss[i] == string.Empty)
					continue;
				pos.x = 0;
				pos.y = -TotalHeight;
				seclist.Clear();
				
				// For example, "Kill {g,101,Wolf} now" becomes "ФKill Й{g,101,Wolf}Ф now". The
				// scan then yields "Kill " as type 0, "{g,101,Wolf}" as type 1 and " now" as type
				// 0. Goal text that already contains either marker character is also split there.
				string newgoal = ss[i].Replace("{","Й{");
				newgoal = newgoal.Replace("}","}Ф");
				newgoal = "Ф" + newgoal;
				int index = newgoal.IndexOfAny(charlist);
				string name = string.Empty;
				int type = 0;
				while(index != -1)
				{
					switch (newgoal[index])
					{
						case 'Ф':
						{
							type = 0;
						}
						break;
						case 'Й':
						{
							type = 1;
						}
						break;
						default:
						{
							type = 0;
						}
						break;
					}
					// Each section runs from just after its marker to the next marker, or to the
					// end of the line for the last one. Because of the leading marker, the first
					// section may be empty.
					int lastfound = newgoal.IndexOfAny(charlist,index + 1);

					if(lastfound != -1)
					{
						name = newgoal.Substring(index + 1,lastfound - index - 1);
					}
					else
					{
						name = newgoal.Substring(index + 1);
					}
					index = lastfound;
					TaskTrackSection sec = new TaskTrackSection();
					sec.text = name;
					sec.type = type;
					sec.taskid = ts.taskID;
					seclist.Add(sec);
				}
				
				foreach(TaskTrackSection sec in seclist)
				{
					if(sec.type == 1)
					{
						// The goal code is the number between '{' and the first comma. A braced
						// section with no comma, or with a non-numeric code, throws here.
						switch(System.Convert.ToInt32(sec.text.Substring(1,sec.text.IndexOf(",") - 1)))
						{
						// Format {code,mapid,name}. For example, "{g,12,Town}" gives mapid 12 and
						// strName "Town". The section keeps type 1 and gets no count.
						case (int)TaskGoal.TASKGOAL_MAP :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 1;
							
							sec.mapid = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							break;
						}
						// The second field is the NPC id. Position and map come from the task's
						// first NPC. Only talk and collect subtasks set a count, so other subtypes
						// get no progress section.
						case (int)TaskGoal.TASKGOAL_UI :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 2;
							
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							int npcId = int.Parse(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.ID = npcId;
							sec.mapid = ts.mapID;
							
							
							sec.posx = ts.m_NPCposx1;
							sec.posy = ts.m_NPCposy1;
							
							if(ts.subTaskType == (int)SubTaskType.SUBTASKTYPE_TALK)
							{
								sec.count = 1;
								sec.curcount = ts.m_NPCTalk1State;
							}
							else
							if(ts.subTaskType == (int)SubTaskType.SUBTASKTYPE_COLLECT)
							{
								sec.count = ts.m_Item1Count;
								sec.curcount = ts.m_curItem1Count;
							}
							break;
						}
						// The monster id is checked against the four monster slots in order, and
						// the first match supplies the position, counts and map. When no slot
						// matches, those fields keep their defaults and the count is 0, so the
						// line shows no progress.
						case (int)TaskGoal.TASKGOAL_MON :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 3;
							
							sec.ID = int.Parse(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							if(sec.ID == ts.m_MonsterID1)
							{
								sec.posx = ts.m_Monster1posx;
								sec.posy = ts.m_Monster1posy;
								
								sec.count = ts.m_Monster1Count;
								sec.curcount = ts.m_curMonster1Count;
								sec.npcID = ts.m_MonsterID1;
								sec.mapid = ts.mapID1;
							}
							else
							if(sec.ID == ts.m_MonsterID2)
							{
								
								sec.posx = ts.m_Monster2posx;
								sec.posy = ts.m_Monster2posy;
								
								sec.count = ts.m_Monster2Count;
								sec.curcount = ts.m_curMonster2Count;
								sec.npcID = ts.m_MonsterID2;
								sec.mapid = ts.mapID2;
							}
							else
							if(sec.ID == ts.m_MonsterID3)
							{
								sec.posx = ts.m_Monster3posx;
								sec.posy = ts.m_Monster3posy;
								
								sec.count = ts.m_Monster3Count;
								sec.curcount = ts.m_curMonster3Count;
								sec.npcID = ts.m_MonsterID3;
								sec.mapid = ts.mapID3;
							}
							else
							if(sec.ID == ts.m_MonsterID4)
							{
								
								sec.posx = ts.m_Monster4posx;
								sec.posy = ts.m_Monster4posy;
								
								sec.count = ts.m_Monster4Count;
								sec.curcount = ts.m_curMonster4Count;
								sec.npcID = ts.m_MonsterID4;
								sec.mapid = ts.mapID4;
							}
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							
							break;
						}
						// The item id is checked against three item slots. The npcID comes from
						// the monster slot with the same index, and the map is always the task's
						// main map.
						case (int)TaskGoal.TASKGOAL_ITEM :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 4;
							sec.mapid = ts.mapID;
							sec.ID = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							if(sec.ID == ts.m_Item1Id)
							{
								sec.posx = ts.m_Item1posx;
								sec.posy = ts.m_Item1posy;
								
								sec.count = ts.m_Item1Count;
								sec.curcount = ts.m_curItem1Count;
								sec.npcID = ts.m_MonsterID1;
							}
							else
							if(sec.ID == ts.m_Item2Id)
							{
								sec.posx = ts.m_Item2posx;
								sec.posy = ts.m_Item2posy;
								sec.count = ts.m_Item2Count;
								sec.curcount = ts.m_curItem2Count;
								sec.npcID = ts.m_MonsterID2;
							}
							else
							if(sec.ID == ts.m_Item3Id)
							{
								sec.posx = ts.m_Item3posx;
								sec.posy = ts.m_Item3posy;
								
								sec.count = ts.m_Item3Count;
								sec.curcount = ts.m_curItem3Count;
								sec.npcID = ts.m_MonsterID3;
							}
							
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						// The second field picks area 1 or 2. count is fixed at 1, so the progress
						// reads (state/1). Any other index leaves the position and state unset.
						case (int)TaskGoal.TASKGOAL_AREA :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 5;
							sec.count = 1;
							sec.mapid = ts.mapID;
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							int mapindex = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							if(mapindex == 1)
							{
								sec.posx = ts.mapposx1;
								sec.posy = ts.mapposy1;
								sec.range = ts.maprange1;
								sec.curcount = ts.m_AreaState1;
							}
							else
							if(mapindex == 2)
							{
								sec.posx = ts.mapposx2;
								sec.posy = ts.mapposy2;
								sec.range = ts.maprange2;
								sec.curcount = ts.m_AreaState2;
							}
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}	
						// Same slot matching as the monster goal, but the map is always ts.mapID
						// instead of the matched slot's map.
						case (int)TaskGoal.TASKGOAL_MAPMON :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 6;
							sec.mapid = ts.mapID;
							sec.ID = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							if(sec.ID == ts.m_MonsterID1)
							{
								sec.posx = ts.m_Monster1posx;
								sec.posy = ts.m_Monster1posy;
								
								sec.count = ts.m_Monster1Count;
								sec.curcount = ts.m_curMonster1Count;
								sec.npcID = ts.m_MonsterID1;
							}
							else
							if(sec.ID == ts.m_MonsterID2)
							{
								
								sec.posx = ts.m_Monster2posx;
								sec.posy = ts.m_Monster2posy;
								
								sec.count = ts.m_Monster2Count;
								sec.curcount = ts.m_curMonster2Count;
								sec.npcID = ts.m_MonsterID2;
							}
							else
							if(sec.ID == ts.m_MonsterID3)
							{
								sec.posx = ts.m_Monster3posx;
								sec.posy = ts.m_Monster3posy;
								
								sec.count = ts.m_Monster3Count;
								sec.curcount = ts.m_curMonster3Count;
								sec.npcID = ts.m_MonsterID3;
							}
							else
							if(sec.ID == ts.m_MonsterID4)
							{
								sec.posx = ts.m_Monster4posx;
								sec.posy = ts.m_Monster4posy;
								
								sec.count = ts.m_Monster4Count;
								sec.curcount = ts.m_curMonster4Count;
								sec.npcID = ts.m_MonsterID4;
							}
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							
							break;
						}
						// Items are matched against the item slots, while position, npcID and map
						// are read from the monster slot with the same index.
						case (int)TaskGoal.TASKGOAL_MAPITEM :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 7;
							
							sec.ID = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							if(sec.ID == ts.m_Item1Id)
							{
								sec.posx = ts.m_Monster1posx;
								sec.posy = ts.m_Monster1posy;
								
								sec.count = ts.m_Item1Count;
								sec.curcount = ts.m_curItem1Count;
								sec.npcID = ts.m_MonsterID1;
								sec.mapid = ts.mapID1;
							}
							else
							if(sec.ID == ts.m_Item2Id)
							{
								sec.posx = ts.m_Monster2posx;
								sec.posy = ts.m_Monster2posy;
								sec.count = ts.m_Item2Count;
								sec.curcount = ts.m_curItem2Count;
								sec.npcID = ts.m_MonsterID2;
								sec.mapid = ts.mapID2;
							}
							else
							if(sec.ID == ts.m_Item3Id)
							{
								sec.posx = ts.m_Monster3posx;
								sec.posy = ts.m_Monster3posy;
								
								sec.count = ts.m_Item3Count;
								sec.curcount = ts.m_curItem3Count;
								sec.npcID = ts.m_MonsterID3;
								sec.mapid = ts.mapID3;
							}
							
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						// passId 1 to 4 selects the map and pass state. Any other value leaves
						// mapid and curcount at their defaults while count stays 1, so the line
						// reads (0/1).
						case (int)TaskGoal.TASKGOAL_PASS :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 17;
							sec.count = 1;
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							int passId = System.Convert.ToInt32(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							switch(passId)
							{
								case 1:
								{
									sec.mapid = ts.mapID;
									sec.curcount = ts.m_PassState1;
									break;
								}
								case 2:
								{
									sec.mapid = ts.mapID2;
									sec.curcount = ts.m_PassState2;
									break;
								}
								case 3:
								{
									sec.mapid = ts.mapID3;
									sec.curcount = ts.m_PassState3;
									break;
								}
								case 4:
								{
									sec.mapid = ts.mapID4;
									sec.curcount = ts.m_PassState4;
									break;
								}
							}
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;	
						}
						// This format has only one comma, so the name is everything between the
						// first comma and '}'.
						case (int)TaskGoal.TASKGOAL_POWERSUBMIT :
						{
							int index0 = sec.text.IndexOf(",");
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 25;
							
							sec.strName = sec.text.Substring(index0 + 1,index2 - index0 - 1);
							
							sec.count = ts.m_UseItemCount;
							sec.curcount = ts.m_curItemUseState;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						// The displayed name comes from the item table entry for ts.m_UseItemID,
						// not from the goal text. The parsed indices go unused.
						case (int)TaskGoal.TASKGOAL_USEITEM :
						{
							int index0 = sec.text.IndexOf(",");
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 22;
							
							sec.strName = Item.GetItem(ts.m_UseItemID,0).attribute_normal.name;
							
							sec.count = ts.m_UseItemCount;
							sec.curcount = ts.m_curItemUseState;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						case (int)TaskGoal.TASKGOAL_SUBMITPOWER :
						{
							int index0 = sec.text.IndexOf(",");
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 24;
							
							sec.strName = Item.GetItem(ts.m_UseItemID,0).attribute_normal.name;
							
							sec.count = ts.m_UseItemCount;
							sec.curcount = ts.m_curItemUseState;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						// The name and NPC id come from the text, but progress is read from the
						// first monster slot's counts.
						case (int)TaskGoal.TASKGOAL_ESCORTNPC :
						{
							int index0 = sec.text.IndexOf(",");
							int index1 = sec.text.IndexOf(",",index0 + 1);
							int index2 = sec.text.IndexOf("}");
							
							sec.type = 23;
							
							
							sec.strName = sec.text.Substring(index1 + 1,index2 - index1 - 1);
							int npcId = int.Parse(sec.text.Substring(index0 + 1,index1 - index0 - 1));
							sec.ID = npcId;
							sec.mapid = ts.mapID;
							
							
							sec.posx = ts.m_NPCposx1;
							sec.posy = ts.m_NPCposy1;
							sec.count = ts.m_Monster1Count;
							sec.curcount = ts.m_curMonster1Count;

							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						// An unrecognised goal code leaves the section as type 1 with no strName
						// set.
						default:
						{
							
							break;
						}
						}
					}
					else
					{
						// Plain text becomes an active section only for the four "ONLY" subtask
						// types, and then its name is the whole ts.taskGoal, not just this piece.
						// For every other subtype the piece stays type 0 and is rendered as
						// literal text.
						switch(ts.subTaskType)
						{
						case (int)SubTaskType.SUBTASKTYPE_ONLYCLICKUI :
						{
							sec.type = ts.subTaskType;
							sec.strName = ts.taskGoal;
							break;	
						}
						case (int)SubTaskType.SUBTASKTYPE_ONLYKILL :
						{
							sec.type = (int)SubTaskType.SUBTASKTYPE_ONLYKILL;
							
							sec.strName = ts.taskGoal;
							sec.count = ts.m_Monster1Count;
							sec.curcount = ts.m_curMonster1Count;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						case (int)SubTaskType.SUBTASKTYPE_ONLYCOLLECT :
						{
							sec.type = (int)SubTaskType.SUBTASKTYPE_ONLYCOLLECT;
							
							sec.strName = ts.taskGoal;
							sec.count = ts.m_Monster1Count;
							sec.curcount = ts.m_curMonster1Count;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						case (int)SubTaskType.SUBTASKTYPE_ONLYUSE :
						{
							sec.type = (int)SubTaskType.SUBTASKTYPE_ONLYUSE;
							
							sec.strName = ts.taskGoal;
							sec.count = ts.m_Monster1Count;
							sec.curcount = ts.m_curMonster1Count;
							
							lastSection.count = sec.count;
							lastSection.curcount = sec.curcount;
							break;
						}
						default:
						{
							break;
						}
						}
					}
				}
				// A finished task that is waiting for its reward always shows full progress, for
				// example (5/5).
				if(ts.taskState == (int)Task_State.TASK_DONE_NOT_DRAWPRIZE)
				{
					lastSection.curcount = lastSection.count;
				}
				// The progress section is added only when a counted goal set a nonzero count. For
				// example, count 5 and curcount 3 append "(3/5)" as plain text.
				if(lastSection.count != 0)
				{
					lastSection.type = 0;
					lastSection.text = "(" + lastSection.curcount + "/" + lastSection.count + ")";
					seclist.Add(lastSection);
				}
				
				// Without a label, the sections are parsed and their data filled in, but nothing
				// is drawn or registered.
				if(taskLabel != null)
				{
					string str = string.Empty;
					TaskTrackSection ttsection = null;
					foreach(TaskTrackSection sec in seclist)
					{
						switch(sec.type)
						{
						case 0:
							{
								str = str + sec.text;
								break;
							}
						case (int)SubTaskType.SUBTASKTYPE_ONLYUSE :
						case (int)SubTaskType.SUBTASKTYPE_ONLYCOLLECT :
						case (int)SubTaskType.SUBTASKTYPE_ONLYKILL :
						case (int)SubTaskType.SUBTASKTYPE_ONLYCLICKUI :
						{
							str = str + sec.strName;
							ttsection = sec;
							break;
						}
						default:
							{
								// Uses an NGUI colour tag: the name is coloured E4E432 and "[-]"
								// restores the previous colour.
								str = str + "[" + "E4E432" + "]" + sec.strName + "[-]";
								ttsection = sec;
								break;
							}
						}
						// Only non-plain sections are registered, so with several links on one
						// task the last one processed is the one kept.
						if(sec.type != 0)
						{
							if(!m_taskTrackSectionDic.ContainsKey(sec.taskid))
								m_taskTrackSectionDic.Add(sec.taskid,sec);
							else
								m_taskTrackSectionDic[sec.taskid] = sec;
						}
						
					}
					taskLabel.text = str;
					
					// Precondition: goalPivot must have a TaskLink. It receives the last active
					// section of the line, or null if there is none.
					goalPivot.GetComponent<TaskLink>().ttsec = ttsection;
				}
				// Moves the start of the next line below this one by the height recorded for this
				// line.
				TotalHeight += lineheight;
				// Clearing the count stops the next goal line from showing this line's progress
				// when it has no counted goal of its own.
				lastSection.count = 0;
			}
		}
	}
	
	
	
	/// <summary>
	/// Returns null when no section has been registered for the task id.
	/// </summary>
	public TaskTrackSection GetTaskTrackSection(int taskId)
	{
		TaskTrackSection section = null;
		
		if(m_taskTrackSectionDic.TryGetValue(taskId,out section))
		{
			return section;
		}
		return null;
	}
	#endregion
	
	/// <summary>
	/// Asks the board to re-sort its entries. Does nothing until the board exists.
	/// </summary>
	public void ShowTaskGoal()
	{
		if(m_zzBroad != null)
		{
			m_zzBroad.SortZZUI();
		}
	}
	
	//动画开关
	public bool m_curAnimShow = true;
	
	/// <summary>
	/// Toggles the arrow state. Turning it on can still be refused by the map-type check in
	/// AnimShow(bool).
	/// </summary>
	public void AnimShow()
	{
		AnimShow(!m_curAnimShow);
	}
	
	/// <summary>
	/// Hides the arrows when the tip text contains either of two dictionary strings, unless the
	/// current map is a share map or the player's home.
	/// </summary>
	public void AnimShow(string tips)
	{
		if(tips.Contains (GameUI.Get().GetDicText(10083)) || tips.Contains (GameUI.Get().GetDicText(10211)))
		{
			if(GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME)
			{
				AnimShow(false);
			}
		}
	}
	
	//设置动画开关	
	public void AnimShow(bool show)
	{
		// On the listed map types, a request to show is ignored and m_curAnimShow keeps its value.
		// A request to hide is always applied.
		if(show)
		{
			if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR )
				return;
		}
		m_curAnimShow = show;
		if(m_zzBroad != null)
		{
			m_zzBroad.ChangeArrow(m_curAnimShow);
		}
	}		
}

/// <summary>
/// The constructor does all the work. If the player is already in the target scene it talks at
/// once. Otherwise it travels there, and when npcid is nonzero it queues Talk to run after loading.
/// </summary>
public class GoAndTalk
{
	public int mapid;
	public int npcid;
	public GoAndTalk(int mid,int nid = 0)
	{
		mapid = mid;
		npcid = nid;
		if(GameMain.m_sGameMain.m_CurSceneID == mapid)
		{
			Talk();
		}
		else
		{
			// && binds tighter than ||, so this reads as (home map and 9001) or (sky map and 9005
			// or 9006). In both cases the player walks to the transport and asks for the scene
			// change on arrival.
			if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME && mapid == 9001
				|| (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY && (mapid == 9005 || mapid == 9006)))
			{
				TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
				
				GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(),
						new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene),
						mapid);
			}
			else if(GameMain.m_sGameMain.m_Transport != null && mapid != 9001)
			{
				TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
				
				GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(),
														new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene),
														mapid);
			}
			else
			{
				// Without a usable transport, the scene change is requested directly.
				new SendChangeSceneMsg() { m_SceneID = mapid }.Send();
			}
			if(npcid != 0)
			{
				new LoadCommond(new LoadFunc(Talk));
			}
		}
	}
	
	/// <summary>
	/// Returns false when the player is not in the target scene or the NPC cannot be found. If
	/// GuajiManager does not handle the NPC, the player path-finds to it and the NPC dialogue opens
	/// on arrival.
	/// </summary>
	private bool Talk()
	{
		if(GameMain.m_sGameMain.m_CurSceneID != mapid)
		{
			return false;
		}
		
        ArrayList nid = new ArrayList();
        nid.Add( npcid );
		
		if(!GuajiManager.Get().Guaji_DisposeNPC(nid,false))
	    {
			ObjMonster objNpc = ObjManager.Get().GetNpcByNpcID( npcid );
			if(objNpc == null)
				return false;
			
			TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
			
			GameMain.m_sGameMain.m_Me.FindPathTo(objNpc.GetPosition(), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin),
                npcid);
			
			
		}
		return true;
	}
}
/// <summary>
/// Base component for an NPC's dialogue. m_Page indexes the paired NPC and player line lists, while
/// subclasses supply the function texts and event handlers through the virtual members.
/// </summary>
public class NpcBaseTalk : MonoBehaviour
{
	#region NpcTalk
	public List<int> m_NpcTaskList;
	public List<string> m_NpcTalkList;
	public List<string> m_MeTalkList;
    public NpcTalkTouch m_TalkTouch;
	public int m_Page;
	public eNPCDIALOGTYPE m_eDialogType;
	public string m_TitleName = string.Empty;
	public int m_FuncNum;
    public int m_NpcID;
    public int taskID;
    public Table m_NpcTable;

	public NpcBaseTalk()
	{
		m_NpcTaskList = new List<int>();
		m_NpcTalkList = new List<string>();
		m_MeTalkList = new List<string>();
		m_TalkTouch = new NpcTalkTouch();
	}

	/// <summary>
	/// m_NpcID must be set before Start runs, because it is the key for the name lookup in the
	/// "npc_main" table and for registering this script with NPCDialogManager.
	/// </summary>
	public virtual void Start()
	{
        m_NpcTable = TableManager.Get().GetTableFrom("npc_main");
        m_TitleName = m_NpcTable.GetIniData(m_NpcID.ToString(), "name"); 
        NPCDialogManager.Get().AddNpcScript(m_NpcID,this);
	}
	public virtual void Init()
	{
		
	}
	
	/// <summary>
	/// Scans the player's Yijie task list for a task whose id appears in temp's task list and that
	/// is not finished-awaiting-reward. ZHIXIAN tasks are compared by taskID/100, so 12345 is
	/// compared as 123. The first match sets taskID and shows the skip button; with no match the
	/// button is hidden.
	/// </summary>
	public bool SetNpcTaskTalk(NpcBaseTalk temp)
	{
		List<TaskStruct> tsList = GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList;
		foreach(TaskStruct ts in tsList)
		{
			int id = ts.taskID;
			if(ts.taskType == (int)Task_Type.TASK_ZHIXIAN)
			{
				id = ts.taskID/100;
			}
			foreach (int taskid in temp.m_NpcTaskList)
			{
				if(id == taskid && ts.taskState != (int)Task_State.TASK_DONE_NOT_DRAWPRIZE )
				{
					taskID = id;
					m_TalkTouch.SetTaskTalkContent(temp.taskID,temp.m_NpcID,temp);
					NPCDialogManager.Get().m_npcDialogBroad.SkipBtnShow(true);
					return true;	
				}
 			}
		}
		NPCDialogManager.Get().m_npcDialogBroad.SkipBtnShow(false);
		return false;
	}
	/// <summary>
	/// Reads the NPC line at the current page without advancing. The page moves only in
	/// GetNextMeTalk.
	/// </summary>
	public string GetNextNpcTalk()
	{
		string NpcTalkStr = string.Empty;
		if(m_Page < m_NpcTalkList.Count)
		{
			NpcTalkStr = m_NpcTalkList[m_Page];
		}
		return NpcTalkStr;
	}
	/// <summary>
	/// Advances m_Page after reading, so it must run after GetNextNpcTalk for a page. In EventNext,
	/// C# evaluates the arguments left to right, so both calls see the same page.
	/// </summary>
	public string GetNextMeTalk()
	{
		string MeTalkStr = string.Empty;
		if(m_Page < m_MeTalkList.Count)
		{
			MeTalkStr = m_MeTalkList[m_Page];
			m_Page ++;
		}
		return MeTalkStr;
	}
	/// <summary>
	/// Returns empty when no task is attached. Otherwise it puts a dictionary prefix before the
	/// task name read from the task table with the id formatted by ParseInttoString.
	/// </summary>
	public string GetTaskTitle(){
		if (taskID == 0){
			return string.Empty;
		}
        return GameUI.Get().GetDicText(12559) + WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskID, 4), 0).taskName;
	}
	/// <summary>
	/// A function dialogue always shows the first NPC line, or empty when there are none.
	/// </summary>
	public string GetFuncNpcTalk()
	{
		string FunConetnt = string.Empty;
		if(m_NpcTalkList.Count > 0)
		{
			FunConetnt = m_NpcTalkList[0].ToString();
		}
		return FunConetnt;
	}
	public virtual string GetFun1Content()
	{
		return string.Empty;
	}
	public virtual string GetFun2Content()
	{
		return string.Empty;
	}
	public virtual string GetFun3Content()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Resets the dialogue to its first page.
	/// </summary>
	public virtual void Recover()
	{
		m_Page = 0;
	}

	public virtual void Event1 ()
	{
	}
	public virtual void Event2 ()
	{
		
	}
	/// <summary>
	/// Pages while player lines remain. For example, with two player lines the first two calls show
	/// pages 0 and 1, and the third ends the talk.
	/// </summary>
	public void EventNext()
	{
		if(m_Page < m_MeTalkList.Count ){
			NPCDialogBroad.NextPage(GetNextNpcTalk(),GetNextMeTalk() , GetTaskTitle());
		}
		else{
			TalkEnd();
		}
	}
	public void InitFuncDialog()
	{
		
		NPCDialogBroad.InitFuncDialog(GetFuncNpcTalk(),GetFun1Content(),GetFun2Content(),GetFun3Content());
	}
	public virtual void Event3 ()
	{
	}
 	public virtual void ShowUIBoard()
	{
		
	}

	/// <summary>
	/// Hides the dialogue and reports the talk with the current taskID, then clears taskID so the
	/// next dialogue starts without a task title.
	/// </summary>
	public virtual void TalkEnd ()
	{
		NPCDialogManager.Get().Show(false);
        WindowTaskManager.Get().TalkOver(taskID, m_NpcID);
        if (taskID != 0)  taskID = 0;
	}
	#endregion
	
}
