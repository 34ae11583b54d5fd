using UnityEngine;

/// <summary>
/// 土地公NPC对话
/// </summary>
public class T53Tudi : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T53Tudi()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        // Twelve task IDs are appended after base.Start in the order listed.
        m_NpcTaskList.Add(537);
        m_NpcTaskList.Add(547);
	    m_NpcTaskList.Add(552);
	    m_NpcTaskList.Add(557);
	    m_NpcTaskList.Add(561);
	    m_NpcTaskList.Add(564);
	    m_NpcTaskList.Add(567);
	    m_NpcTaskList.Add(573);
	    m_NpcTaskList.Add(576);
	    m_NpcTaskList.Add(581);
	    m_NpcTaskList.Add(595);
	    m_NpcTaskList.Add(599);
        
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
