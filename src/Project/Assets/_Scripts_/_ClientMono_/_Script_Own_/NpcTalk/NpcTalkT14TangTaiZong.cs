/*
 * Dialog NPC that adds eight task ids, tries task talk in Init with a random npctalk fallback, and
 * hands itself to NPCDialogManager when its board is shown.
 */
using UnityEngine;

/// <summary>
/// 唐太宗NPC对话
/// </summary>
public class T14TangTaiZong : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T14TangTaiZong()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        //主线任务对话 支线任务对话
	    m_NpcTaskList.Add(56);
        
	    // Entries are appended in the order written; nothing here checks for duplicates.
	    m_NpcTaskList.Add(32);
	    m_NpcTaskList.Add(27);

	    m_NpcTaskList.Add(1005);
	    m_NpcTaskList.Add(1006);
	    m_NpcTaskList.Add(1008);
	    m_NpcTaskList.Add(1010);
        m_NpcTaskList.Add(1700);
    }

    public override void Init()
    {
        // A false result sends NpcTalkTouch to pick a random talk id from 200001 to 200010.
        if (!SetNpcTaskTalk(this))
        {
            m_TalkTouch.SetRandomTalkContent(this);
        }
    }


    /// <summary>
    /// 显示界面
    /// </summary>
    public override void ShowUIBoard()
    {
        NPCDialogManager.Get().Show(this);
    }
}
