/*
 * Dialog NPC that adds five task ids in Start and then, in Init, tries task talk before falling
 * back to random npctalk lines; clicking opens NPCDialogManager with this object.
 */
using UnityEngine;

/// <summary>
/// 武将NPC对话
/// </summary>
public class T13WuJiang : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T13WuJiang()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        // Set after base.Start(), so any value the base assigns is overwritten.
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

        //主线物件，NPC支线
        m_NpcTaskList.Add(26);
        m_NpcTaskList.Add(20);
        m_NpcTaskList.Add(1003);
        m_NpcTaskList.Add(1012);
        m_NpcTaskList.Add(1701);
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
