/*
 * Dialog NPC adding no task ids; Init chooses task talk or a random npctalk entry, and ShowUIBoard
 * passes this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 猪八戒NPC对话
/// </summary>
public class T29ZhuBaJie : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T29ZhuBaJie()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
    }

    public override void Init()
    {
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
