/*
 * Dialog NPC that adds two task ids in Start; Init tries task talk and otherwise loads random
 * lines, and ShowUIBoard hands this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 师妹NPC对话
/// </summary>
public class T1ShiMei : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T1ShiMei()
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
        m_NpcTaskList.Add(10);
        m_NpcTaskList.Add(1);
    }

    public override void Init()
    {
        // Only when this returns false does NpcTalkTouch clear and refill the talk lists at
        // random.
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
