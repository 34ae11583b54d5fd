using UnityEngine;

/// <summary>
/// 杂货商NPC对话
/// </summary>
public class T51YuanQiShangRen : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T51YuanQiShangRen()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        // No task IDs are added here, so only base.Start decides which tasks this NPC holds.
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
    }

    public override void Init()
    {
        // Falls back to a random npctalk greeting whenever SetNpcTaskTalk reports no task talk.
        if (!SetNpcTaskTalk(this))
        {
            m_TalkTouch.SetRandomTalkContent(this);
        }
    }

    public override void ShowUIBoard()
    {
        NPCDialogManager.Get().Show(this);
    }
}
