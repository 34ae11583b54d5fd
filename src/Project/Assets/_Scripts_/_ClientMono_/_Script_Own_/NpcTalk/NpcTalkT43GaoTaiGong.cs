/*
 * Dialog NPC that adds seven task ids in Start; Init tries task talk and otherwise loads random
 * npctalk lines, and ShowUIBoard passes this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 高太公NPC对话
/// </summary>
public class T43GaoTaiGong : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T43GaoTaiGong()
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
	    m_NpcTaskList.Add(90);
        
	    // Entries keep the order written here; nothing checks for repeats.
	    m_NpcTaskList.Add(93);

	    m_NpcTaskList.Add(1009);
	    m_NpcTaskList.Add(1011);
	    m_NpcTaskList.Add(1013);
	    m_NpcTaskList.Add(1014);
        m_NpcTaskList.Add(1702);
    }

    public override void Init()
    {
        // A false result clears both talk lists and refills them from a random npctalk entry.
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
