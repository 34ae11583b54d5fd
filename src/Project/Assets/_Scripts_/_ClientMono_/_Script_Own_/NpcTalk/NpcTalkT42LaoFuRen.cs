/*
 * Dialog NPC that adds one task id in Start; Init chooses task talk or random npctalk lines, and
 * ShowUIBoard hands this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 老そNPC对话
/// </summary>
public class T42LaoFuRen : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T42LaoFuRen()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
	    m_NpcTaskList.Add(1506);
    }

    public override void Init()
    {
        // The fallback draws one of ten talk ids, 200001 to 200010.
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
