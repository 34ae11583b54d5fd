/*
 * Dialog NPC with one task id added after base.Start(); Init falls back to a random npctalk entry
 * when task talk is not set, and clicking opens NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 孙悟空NPC对话
/// </summary>
public class T18SunWuKong : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T18SunWuKong()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        m_NpcTaskList.Add(51);
    }

    public override void Init()
    {
        // The fallback replaces any earlier contents of both talk lists.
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
