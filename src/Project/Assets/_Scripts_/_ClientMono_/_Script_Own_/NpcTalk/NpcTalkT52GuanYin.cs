using UnityEngine;

/// <summary>
/// 观音菩萨NPC对话
/// </summary>
public class T52GuanYin : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T52GuanYin()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

        // Nine task IDs are appended after base.Start in the order listed.
        m_NpcTaskList.Add(529);
	    m_NpcTaskList.Add(533);
	    m_NpcTaskList.Add(542);
	    m_NpcTaskList.Add(556);
	    m_NpcTaskList.Add(572);
	    m_NpcTaskList.Add(584);
	    m_NpcTaskList.Add(587);
	    m_NpcTaskList.Add(590);
	    m_NpcTaskList.Add(603);
        
    }

    public override void Init()
    {
        // When SetNpcTaskTalk returns false, a random npctalk entry, ID 200001 to 200010, fills
        // the talk lists.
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
