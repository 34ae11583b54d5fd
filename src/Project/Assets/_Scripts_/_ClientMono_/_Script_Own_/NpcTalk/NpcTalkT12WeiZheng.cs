/*
 * Dialog NPC bound to three task ids: Init prefers task talk and otherwise loads a random npctalk
 * entry, and ShowUIBoard passes this object to NPCDialogManager.
 */
using UnityEngine;

/// <summary>
/// 魏征NPC对话
/// </summary>
public class T12WeiZheng : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T12WeiZheng()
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
        m_NpcTaskList.Add(19);
        m_NpcTaskList.Add(1004);
        m_NpcTaskList.Add(1007);
    }

    public override void Init()
    {
        // On false, the fallback clears and refills m_NpcTalkList and m_MeTalkList.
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
