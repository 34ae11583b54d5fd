/*
 * Dialog NPC that adds eight task ids in three groups in Start; Init tries task talk and otherwise
 * loads random npctalk lines, and ShowUIBoard hands this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 黑风山土地NPC对话
/// </summary>
public class T39Tudi : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T39Tudi()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

        // Ids are appended in this order after base.Start(); duplicates are not checked here.
        m_NpcTaskList.Add(1613);
	    m_NpcTaskList.Add(1608);
	    m_NpcTaskList.Add(1607);
	    m_NpcTaskList.Add(1606);

        m_NpcTaskList.Add(1522);
	    m_NpcTaskList.Add(1559);
	    
        m_NpcTaskList.Add(513);
	    m_NpcTaskList.Add(519);
    }

    public override void Init()
    {
        // On false, the lists are refilled from a random id between 200001 and 200010.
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
