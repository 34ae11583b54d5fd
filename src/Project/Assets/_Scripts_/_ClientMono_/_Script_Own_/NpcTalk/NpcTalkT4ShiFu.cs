using UnityEngine;

/// <summary>
/// 师傅NPC对话
/// </summary>
public class T4ShiFu : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T4ShiFu()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

        //主线物件，NPC支线
        m_NpcTaskList.Add(14);
        // base.Start runs first, then tasks 14, 12 and 6 are appended in that order.
        m_NpcTaskList.Add(12);
        m_NpcTaskList.Add(6);
    }

    public override void Init()
    {
        // With no task conversation, a random npctalk entry, ID 200001 to 200010, fills the talk
        // lists.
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
