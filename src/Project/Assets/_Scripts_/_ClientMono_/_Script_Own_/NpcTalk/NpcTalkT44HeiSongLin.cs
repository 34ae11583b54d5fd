/*
 * Dialog NPC with the largest task list here, seventeen ids added in three groups in Start; Init
 * tries task talk and otherwise loads random npctalk lines, and ShowUIBoard opens NPCDialogManager
 * with this object.
 */
using UnityEngine;

/// <summary>
/// 黑松林NPC对话
/// </summary>
public class T44HeiSongLin : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T44HeiSongLin()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        // Appended after base.Start() in the order written; the list is not checked for
        // duplicates, so a repeated id would be stored twice.
        m_NpcTaskList.Add(82);
        m_NpcTaskList.Add(137);
	    m_NpcTaskList.Add(140);
        m_NpcTaskList.Add(148);
        m_NpcTaskList.Add(1524);
        m_NpcTaskList.Add(1527);
	    m_NpcTaskList.Add(1528);
	    m_NpcTaskList.Add(1530);
	    m_NpcTaskList.Add(1565);

        m_NpcTaskList.Add(1609);
	    m_NpcTaskList.Add(1610);
	    m_NpcTaskList.Add(1611);
        m_NpcTaskList.Add(1612);

        m_NpcTaskList.Add(500);
	    m_NpcTaskList.Add(505);
	    m_NpcTaskList.Add(509);
	    m_NpcTaskList.Add(524);
    }

    public override void Init()
    {
        // A false result sends NpcTalkTouch to clear both talk lists and refill them from an id
        // between 200001 and 200010.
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
