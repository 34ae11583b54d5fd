/*
 * Dialog NPC that adds two task ids; Init tries task talk and otherwise takes random npctalk
 * lines, and ShowUIBoard passes this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 师弟NPC对话
/// </summary>
public class T3ShiDi : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T3ShiDi()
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
        m_NpcTaskList.Add(7);
        m_NpcTaskList.Add(4);
    }

    public override void Init()
    {
        // Only a false result triggers the random fallback, which clears both talk lists first.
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
