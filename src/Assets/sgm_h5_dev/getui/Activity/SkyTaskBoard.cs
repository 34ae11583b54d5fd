/*
 * Shows up to three sky task panels and registers itself with SkyTaskManager. Start adds the three
 * SkyTaskDetail panels to the manager's shared m_skyDetailList, fills the labels and sprites,
 * hides the panels through InitClose and then asks the manager for UpdateAll. UpdateSkyTaskView
 * finds the panel whose attribute carries the given task id and resolves a TaskStruct. It first
 * looks in the Yijie task list and then in the task table, using the id passed through
 * ParseInttoString with width argument 4. It copies level, state and quality into that struct and
 * shows the state text, the task name and the goal text. While the board is inactive, the panel is
 * filled but kept hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyTaskBoard : MonoBehaviour
{
    private SkyTaskData m_skyData;
    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public SkyTaskDetail m_taskdetail1;
    public SkyTaskDetail m_taskdetail2;
    public SkyTaskDetail m_taskdetail3;
    public UILabel m_FinishLabel;
    public UILabel m_IntroLabel;
    public UILabel m_TipsLabel;

    void Start()
    {
        GameUI.Get().m_GameList.Add(SkyTaskManager.Get());
        SkyTaskManager.Get().m_skyBoard = this;
        m_skyData = SkyTaskManager.Get().m_skyData;
        // The manager's list receives these panels on each Start. GetSkyDByTaskID searches it and
        // skips null entries.
        m_skyData.m_skyDetailList.Add(m_taskdetail1);
        m_skyData.m_skyDetailList.Add(m_taskdetail2);
        m_skyData.m_skyDetailList.Add(m_taskdetail3);
        m_IntroLabel.text = "    " + GameUI.Get().GetDicText(12509);
        m_TipsLabel.text = GameUI.Get().GetDicText(12508);
        foreach (UISprite pbControl in m_PubBgList)
        {
            pbControl.atlas = GameUI.Get().m_PubBGAtlas;
            pbControl.spriteName = "bg";
            if (pbControl.name.Contains("1") || pbControl.name.Contains("2") || pbControl.name.Contains("3"))
            {
                pbControl.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                pbControl.color = GameUI.Get().m_BGColor1;
            }

        }
        foreach (UISprite pbControl in m_PubTagList)
        {
            pbControl.atlas = GameUI.Get().m_PubBGAtlas;
            pbControl.spriteName = "tag1";
            pbControl.MakePixelPerfect();
        }
        foreach (UISprite pbControl in m_PubXianList)
        {
            pbControl.atlas = GameUI.Get().m_PubBGAtlas;
            pbControl.spriteName = "fengexian";
            pbControl.MakePixelPerfect();
        }
        m_taskdetail1.m_NoticeLabel.text = GameUI.Get().GetDicText(10617);
        m_taskdetail2.m_NoticeLabel.text = GameUI.Get().GetDicText(10618);
        m_taskdetail3.m_NoticeLabel.text = GameUI.Get().GetDicText(10619);

        SetFont();
        InitClose();
        SkyTaskManager.Get().UpdateAll();
    }

    public void InitClose()
    {
        // Shows finished count over limit, for example "2/5", and hides all three panels until a
        // task update shows one.
        m_FinishLabel.text = m_skyData.m_finishedCount.ToString() + "/" + m_skyData.m_finishLimit.ToString();
        m_taskdetail1.gameObject.SetActiveRecursively(false);
        m_taskdetail2.gameObject.SetActiveRecursively(false);
        m_taskdetail3.gameObject.SetActiveRecursively(false);
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 更新天启任务显示页面
    /// </summary>
    /// <param name="taskid"></param>
    public void UpdateSkyTaskView(int taskid)
    {
        m_FinishLabel.text = m_skyData.m_finishedCount.ToString()+"/"+m_skyData.m_finishLimit.ToString();
        SkyTaskDetail skyDetail = GetSkyDByTaskID(taskid);
        if (skyDetail == null)
        {
            return;
        }
        // When the task is not among the Yijie tasks, it is read from the task table instead; if
        // both lookups fail, nothing is shown.
        TaskStruct ts = WindowTaskManager.Get().FindYijieTaskByID(taskid);
        if (ts == null)
        {
            ts = WindowTaskManager.Get().ReadFromTaskTable(WindowTaskManager.ParseInttoString(taskid, 4), 0);
        }
        if (ts == null)
        {
            return;
        }
        // Fills in the player's level and the panel's state and quality before the goal text is
        // built, because DisposeGoal reads them.
        ts.acceptLevel = GameMain.m_sGameMain.m_Me.GetLevel();
        ts.taskState = skyDetail.m_skyAttr.m_taskState;
        ts.taskQuality = skyDetail.m_skyAttr.m_taskQuality;
        skyDetail.gameObject.SetActiveRecursively(true);
        // States 2 to 5 each pick a dictionary text; any other state leaves the previous text in
        // place.
        switch (skyDetail.m_skyAttr.m_taskState)
        {
            case 2:
                skyDetail.m_CharLabel.text = GameUI.Get().GetDicText(10300);
                break;
            case 3:
                skyDetail.m_CharLabel.text = GameUI.Get().GetDicText(10301);
                break;
            case 4:
                skyDetail.m_CharLabel.text = GameUI.Get().GetDicText(10265);
                break;
            case 5:
                skyDetail.m_CharLabel.text = GameUI.Get().GetDicText(10266);
                break;
        }
        skyDetail.m_NameLabel.text = ts.taskName;
        skyDetail.m_GoalLabel.text = DisposeGoal(ts,skyDetail);
        // The panel was activated above only to fill it, so an inactive board hides it again with
        // its data up to date.
        if(this.gameObject.active==false)
        {
            skyDetail.gameObject.SetActiveRecursively(false);
        }
    }


    /// <summary>
    /// 根据任务ID获取对应的SkyTaskDetail
    /// </summary>
    /// <param name="taskid"></param>
    /// <returns></returns>
    private SkyTaskDetail GetSkyDByTaskID(int taskid)
    {
        // Returns the first panel whose task id matches, or null when none does.
        for (int i = 0; i < m_skyData.m_skyDetailList.Count; i++)
        {
            if (m_skyData.m_skyDetailList[i] != null && m_skyData.m_skyDetailList[i].m_skyAttr.m_skyTaskID == taskid)
            {
                return m_skyData.m_skyDetailList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 处理任务目标的显示
    /// </summary>
    /// <param name="ts"></param>
    /// <returns></returns>
    private string DisposeGoal(TaskStruct ts, SkyTaskDetail skyd)
    {
        // Removes newlines, splits on '{', and for each "{...}" keeps only the text after its last
        // comma. For example "Kill {a,b,Wolf} now" gives pieces "Kill " and "a,b,Wolf} now", and
        // the second becomes "Wolf" plus " now", so the result is "Kill Wolf now". A piece with no
        // comma keeps everything before '}'.
        string originStr = ts.taskGoal.Replace("\n", string.Empty);
        string[] arr = originStr.Split('{');
        string outputStr = string.Empty;
        foreach (string pStr in arr)
        {
            if (pStr != string.Empty)
            {
                int index = pStr.IndexOf("}");
                if (index == -1)
                {
                    outputStr += pStr;
                }
                else
                {
                    string iniData = pStr.Substring(0, index + 1);
                    string lastStr = pStr.Substring(index + 1, pStr.Length - iniData.Length);
                    int spindex = iniData.LastIndexOf(",");
                    outputStr += iniData.Substring(spindex + 1, index - spindex - 1);
                    outputStr += iniData.Substring(index + 1, iniData.Length - index - 1);
                    outputStr += lastStr;
                }
            }
        }

        // States 4 and 5 append dictionary text 10268 instead of a progress counter.
        if (skyd.m_skyAttr.m_taskState == 5 || skyd.m_skyAttr.m_taskState == 4)
        {
            outputStr += GameUI.Get().GetDicText(10268);
        }
        else
        {
            // Appends "(current/needed)" from the counter that fits the subtask type, and a fixed
            // "(0/1)" for type 2. Types not listed get no suffix.
            switch (ts.subTaskType)
            {
                case 2:
                    outputStr += "(0/1)";
                    break;
                case 3:
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 6:
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 7:
                    outputStr += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
                    break;
                case 4:
                    outputStr += "(" + ts.m_curItem1Count + "/" + ts.m_Item1Count + ")";
                    break;
                case 23:
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 25:
                    outputStr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 22:
                    outputStr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 24:
                    outputStr += "(" + ts.m_curItemUseState + "/" + ts.m_UseItemCount + ")";
                    break;
                case 20:		//采集任务
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 18:		//采集任务
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
                case 19:		//采集任务
                    outputStr += "(" + ts.m_curMonster1Count + "/" + ts.m_Monster1Count + ")";
                    break;
            }
        }
        return outputStr;
    }

}
