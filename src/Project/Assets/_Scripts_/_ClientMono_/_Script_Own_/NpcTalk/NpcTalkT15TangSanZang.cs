/*
 * Dialog NPC with three task ids: Init uses task talk when SetNpcTaskTalk succeeds, or random
 * npctalk lines when it does not, and ShowUIBoard opens NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 唐三藏NPC对话
/// </summary>
public class T15TangSanZang : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T15TangSanZang()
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
        m_NpcTaskList.Add(31);
        m_NpcTaskList.Add(1001);
        m_NpcTaskList.Add(1002);
    }

    public override void Init()
    {
        // The fallback clears both talk lists before refilling them.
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
