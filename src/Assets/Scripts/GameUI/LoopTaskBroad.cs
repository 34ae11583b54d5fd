/*
 * Runs the loop-task panel, which displays up to four loop tasks held in LoopTaskManager's shared
 * LoopTaskData. Start registers the manager with GameUI and links this board to the manager. It
 * adds the four detail slots to the shared slot list, reads the instant-finish and refresh costs
 * from globalconf, skins the sprites and hides every slot before calling the manager's UpdateAll.
 * UpdateLoopTaskView looks up one slot by loop-task ID and fills in its name, quality colour,
 * state text, rewards and goal text. Update redraws the countdown and the finished count on a 0.5
 * second timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoopTaskBroad : MonoBehaviour {
	
	/// <summary>
	/// Shared with LoopTaskManager, so values this board writes into it, such as the costs, the
	/// slots and the clamped remaining time, are seen by the manager too.
	/// </summary>
	private LoopTaskData m_lptData;
	
	public LoopTaskDetail m_taskdetail1;
	public LoopTaskDetail m_taskdetail2;
	public LoopTaskDetail m_taskdetail3;
	public LoopTaskDetail m_taskdetail4;
	
	public UILabel m_FinishLabel;
	public UILabel m_TimeLabel;
	private Table m_globalconfTable;
	private Table m_awardTable;
	
	public GameObject NoticeObj;
	public UILabel NoticeLabel;
	public UIButtonMessage NoticeBtn;
	
	private ETimer m_eTimer = new ETimer();
	private float refreshinterval = 0.5f;

	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();
	public List<UISprite> m_CloseList = new List<UISprite>();

	// Use this for initialization
	void Start () {
		GameUI.Get().m_GameList.Add(LoopTaskManager.Get());
		LoopTaskManager.Get().m_lptBroad = this;
		m_lptData				 = LoopTaskManager.Get().m_lptData;
		
		// The list is not cleared first, so GetLPTDByTaskID returns the first non-null slot whose
		// ID matches. UpdateLoopTaskView can only find a slot after this has run.
		m_lptData.m_lptDetailList.Add(m_taskdetail1);
		m_lptData.m_lptDetailList.Add(m_taskdetail2);
		m_lptData.m_lptDetailList.Add(m_taskdetail3);
		m_lptData.m_lptDetailList.Add(m_taskdetail4);
		
		m_globalconfTable		 = TableManager.Get().GetTableFrom("globalconf");
		m_awardTable					 = TableManager.Get().GetTableFrom("loop_task_award");
		// Both costs are parsed with Convert.ToInt32, so a non-numeric table value throws here and
		// stops the rest of Start.
		m_lptData.m_ybfinishcost = Convert.ToInt32(m_globalconfTable.GetIniData("ImmediateCompleteCycleQuestCost", "Value"));
		m_lptData.m_ybrefreshcost = Convert.ToInt32(m_globalconfTable.GetIniData("RefreshCycleQuestCost", "Value"));	
		
		transform.FindChild("Background/DayLimit Label").GetComponent<UILabel>().text = string.Format(GameUI.Get().GetDicText(10261), m_lptData.m_finishLimit);
		transform.FindChild("Background/dangqianwancheng Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10620);
		transform.FindChild("Background/julixiacishuaxin Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10621);
		transform.FindChild("Background/lijiwancheng Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10622);

		// This notice label is created at runtime under Background rather than placed in the
		// prefab. Its 22x22 local scale sets the text size.
		UILabel lab = NGUITools.AddWidget<UILabel>(transform.FindChild("Background").gameObject);
		lab.name = "Notice Label";
		lab.font = GameUI.Get().m_MyFont;
		lab.text = GameUI.Get().GetDicText(12513);
		lab.color = new Color(0.76862746f, 0.69803923f, 0.02745098f);
		lab.transform.localScale = new Vector3(22, 22, 0);
		lab.transform.localPosition= new Vector3(-10,-200,0);

		//背景贴图的抠图
		foreach (UISprite spr in m_PubBgList) {
			spr.atlas 		= GameUI.Get().m_PubBGAtlas;
			spr.spriteName 	= "bg";
			if (spr.name.Contains("1") 
			||  spr.name.Contains("2")
			||  spr.name.Contains("3")) {
				spr.color	= GameUI.Get().m_BGColor2;
			} else {
				spr.color 	= GameUI.Get().m_BGColor1; }
		}

		//require the tag texture
		foreach (UISprite spr in m_PubTagList) {
			spr.atlas		= GameUI.Get().m_PubBGAtlas;
			spr.spriteName	= "tag1";
			spr.MakePixelPerfect(); }
		//require the close texture
		foreach (UISprite spr in m_CloseList) {
			spr.atlas 			= GameUI.Get().m_PubBGAtlas;
			spr.spriteName		= "guanbi";
			spr.MakePixelPerfect(); }
		//require the separator line texture
		foreach(UISprite spr in m_PubXianList) {
			spr.atlas			= GameUI.Get().m_PubBGAtlas;
			spr.spriteName		= "fengexian";
			spr.MakePixelPerfect(); }
		
		SetRefreshLabel();
		
		SetFont();
		
		// The notice and all four slots are hidden before UpdateAll, so only slots that
		// UpdateLoopTaskView switches back on stay visible.
		InitClose();
		
		m_eTimer.Start();
		
		LoopTaskManager.Get().UpdateAll();
	}
	
	public void InitClose()
	{
		NoticeObj.SetActiveRecursively(false);
		m_taskdetail1.gameObject.SetActiveRecursively(false);
		m_taskdetail2.gameObject.SetActiveRecursively(false);
		m_taskdetail3.gameObject.SetActiveRecursively(false);
		m_taskdetail4.gameObject.SetActiveRecursively(false);
	}
	
	void SetFont()
	{
		// Sends SetLabel with the shared font to every descendant. DontRequireReceiver lets
		// objects without that method ignore the message.
		this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont,
										 SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
		// The labels are rewritten only when the timer reports that refreshinterval has passed,
		// not on every frame.
		if (m_eTimer.TimePass(refreshinterval)){
			m_TimeLabel.text	= TimeShortToString();
			m_FinishLabel.text	= m_lptData.m_finishedCount.ToString();
		}
	}
	
	/// <summary>
	/// Shows text 10263 when the player's VIP level is at or above m_freerefreshvip, otherwise text
	/// 10262. With a threshold of 3, VIP levels 3 and 4 get 10263 and VIP level 2 gets 10262.
	/// </summary>
	public void SetRefreshLabel()
	{
		string dicstr		= GameUI.Get().GetDicText(10262);
		if (GameMain.m_sGameMain.m_Me.GetVipLv() >= m_lptData.m_freerefreshvip)
		{
			dicstr			= GameUI.Get().GetDicText(10263);
		}
		transform.FindChild("Background/lijishuaxin Label").GetComponent<UILabel>().text	= dicstr;
	}
	
	string TimeShortToString()
	{
		// Clamps to 1800 seconds and writes the clamped value back into the shared data. An input
		// of 2400 becomes 1800 and shows minutes 30 and seconds 0.
		if (m_lptData.m_remainTime > 30*60)
			m_lptData.m_remainTime	= 30*60;
		
		// The hour field is the literal "00". Minutes and seconds each go through ParseInttoString
		// with width 2, so 125 seconds gives 2 and 5.
		string timestr = "00:" 
					   + WindowTaskManager.ParseInttoString(m_lptData.m_remainTime / 60, 2)
					   + ":" + WindowTaskManager.ParseInttoString(m_lptData.m_remainTime % 60, 2);
		return timestr;
	}
	
	public void UpdateLoopTaskView(int taskid, int quality)
	{
		LoopTaskDetail lptd		= GetLPTDByTaskID(taskid);
		// A task ID with no matching slot is ignored silently.
		if (lptd == null)
			return;

		// Falls back to the task table when no accepted task exists. The key is taskid/100 at
		// width 5, so 1234567 looks up 12345.
		TaskStruct curst		= WindowTaskManager.Get().FindYijieTaskByID(taskid);
		if (curst == null) {
			curst				= WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid/100, 5), quality);
		}
		
		if (curst == null)
			return;
		
		// acceptLevel is set to the player's current level, and the award-table row below is keyed
		// on that level.
		curst.acceptLevel		= GameMain.m_sGameMain.m_Me.GetLevel();
		curst.taskState			= lptd.m_lptAttr.m_taskState;
		curst.taskQuality		= lptd.m_lptAttr.m_taskQuality;
		
		Color color				= Color.white;
		// Qualities 1 to 4 get their own colour, and any other quality leaves the name white.
		switch(lptd.m_lptAttr.m_taskQuality)
		{
		case 1:
			color 				= Color.green;	break;
		case 2:
			color 				= new Color32(0, 200, 250, 255);	break;
		case 3:
			color				= new Color32(200, 0, 250, 255);	break;
		case 4:
			color				= new Color32(250, 150, 0, 255);	break;
		default:
			break;
		}
		
		// The slot is activated before it is filled, then deactivated again further down if the
		// board itself is inactive.
		lptd.gameObject.SetActiveRecursively(true);
		// States 2 to 5 set the status text. Any other state keeps the text the slot already had.
		switch (lptd.m_lptAttr.m_taskState)
		{
		case 3:				
				lptd.m_CharLabel.text			= GameUI.Get().GetDicText(10264);	
				break;
		case 4:				
				lptd.m_CharLabel.text			= GameUI.Get().GetDicText(10265);	
				break;
		case 5:				
				lptd.m_CharLabel.text			= GameUI.Get().GetDicText(10266);	
				break;
		case 2:				
				lptd.m_CharLabel.text			= GameUI.Get().GetDicText(10267);
				break;
		}
		
		lptd.m_NameLabel.text					= curst.taskName;
		lptd.m_NameLabel.color					= color;
		
		// Type-5 rewards come from loop_task_award. The row is the accept level and the column is
		// the quality; level 40 at quality 3 reads rank3Money and rank3Exp from row "40". Unlisted
		// qualities show 1 and 1, and the values are truncated to int.
		if (curst.taskType == 5)
		{
			double gold						= 1;
			double exp						= 1;
			switch(curst.taskQuality) {
			case 1:	
				gold						= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank1Money"));
				exp							= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank1Exp"));	break;
			case 2:	
				gold						= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank2Money"));
				exp							= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank2Exp"));	break;
			case 3:	
				gold						= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank3Money"));
				exp							= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank3Exp"));	break;
			case 4:	
				gold						= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank4Money"));
				exp							= Convert.ToDouble(m_awardTable.GetIniData(curst.acceptLevel.ToString(), "rank4Exp"));	break;
			default:	break;
			}
			lptd.m_goldPrizeLabel.text = ((int)gold).ToString();
			lptd.m_expPrizeLabel.text	= ((int)exp).ToString();
		}	
		else
		{
			lptd.m_goldPrizeLabel.text	= (curst.goldPrize).ToString();
			lptd.m_expPrizeLabel.text	= curst.expPrize.ToString();
		}
		
		lptd.m_GoalLabel.text			= DisposeGoal(curst, lptd);

		if (!this.gameObject.active)
		{
			lptd.gameObject.SetActiveRecursively(false);
		}
	}
	
	LoopTaskDetail GetLPTDByTaskID(int taskid)
	{
		// Linear scan that skips null slots and returns null when no slot matches.
		for (int i = 0; i < m_lptData.m_lptDetailList.Count; i++)
		{
			if (m_lptData.m_lptDetailList[i] != null 
			&& m_lptData.m_lptDetailList[i].m_lptAttr.m_loopTaskID == taskid)
			{
				return m_lptData.m_lptDetailList[i];
			}
		}
		return null;
	}
	
	string DisposeGoal(TaskStruct ts, LoopTaskDetail lptd)
	{
		// Removes newlines, then splits on '{'. A piece with no '}' is copied as it is. For a
		// piece with '}', the text after the last comma inside the braces is kept, followed by
		// whatever comes after '}'. For example, "Kill {12,Wolf} now" becomes "Kill Wolf now", and
		// with no comma the whole brace content is kept.
		string result			= ts.taskGoal.Replace("\n",string.Empty);
		
		string[] subgoals		= result.Split(new char[1]{'{'});
		string result1			= string.Empty;
		foreach(string sub in subgoals)
		{
			if (sub == string.Empty)
				continue;

			int rightpos		= sub.IndexOf("}");
			if (rightpos == -1)
			{
				result1			+= sub;
				continue;
			}
			string specialstr	= sub.Substring(0, rightpos+1);
			string othersubstr	= sub.Substring(rightpos+1, sub.Length - specialstr.Length);
			int colonpos		= specialstr.LastIndexOf(",");
			string tmstr		= specialstr.Substring(colonpos + 1, rightpos-colonpos -1);
			string othersub		= sub.Substring(rightpos+1);
			switch (ts.subTaskType)
			{
			case 22:
				// Subtypes 22 and 24 also store an item ID on the task, taken from
				// m_lptasknumtable by quality (columns xz and lb). The placeholder is then
				// replaced with that item's name.
				ts.m_UseItemID				= Convert.ToInt32(WindowTaskManager.Get().m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "xz"));
				tmstr						= Item.GetItem(ts.m_UseItemID, 0).attribute_normal.name;	break;
			case 24:
				ts.m_UseItemID				= Convert.ToInt32(WindowTaskManager.Get().m_lptasknumtable.GetIniData(ts.taskQuality.ToString(), "lb"));
				tmstr						= Item.GetItem(ts.m_UseItemID, 0).attribute_normal.name;	break;
			default:
				break;
			}
			
			result1							+= tmstr;
			result1							+= othersub;
		}
		
		// States 4 and 5 append text 10268 instead of a progress counter.
		if (lptd.m_lptAttr.m_taskState == 5 || lptd.m_lptAttr.m_taskState == 4)
			result1	+=	GameUI.Get().GetDicText(10268);
		else {
			switch (ts.subTaskType) {
			// Other states append a current/needed counter that depends on the subtype, while
			// subtype 2 gets a fixed "(0/1)". Unlisted subtypes get no counter.
			case 2: result1 += "(0/1)"; break;
			case 3: result1		+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			case 6: result1		+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			case 7: result1		+= "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")"; break;
			case 4: result1		+= "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")"; break;
			case 23: result1	+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			case 25: result1	+= "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")"; break;
			case 22: result1	+= "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")"; break;
			case 24: result1	+= "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")"; break;
			case 20: result1	+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			case 18: result1	+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			case 19: result1	+= "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")"; break;
			default: break;
			}
		}	
			
		return result1;
	}

	
	void	CloseNotice()
	{
		// Hides the notice and passes it to ForbidOperate with false and true.
		NoticeObj.SetActiveRecursively(false);
		ForbidOperate.Get().ForbidOtherOperate(NoticeObj, false, true);
	}
	
	void	ConfirmYBFinish()
	{
		// The manager's confirm call runs before the notice is closed.
		LoopTaskManager.Get().ConfirmYBFinish();
		CloseNotice();
	}
	
	void ConfirmYBRefresh()
	{
		LoopTaskManager.Get().ConfirmYBRefresh();
		CloseNotice();
	}
}
