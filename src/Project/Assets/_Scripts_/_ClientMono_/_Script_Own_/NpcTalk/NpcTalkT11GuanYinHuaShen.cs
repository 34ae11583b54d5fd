/*
 * Talk setup for one NPC that adds nine task ids in Start, lets Init choose task talk or a random
 * line set, and opens the shared NPC dialog for itself in ShowUIBoard.
 */
using UnityEngine;

/// <summary>
/// 观音化身NPC对话
/// </summary>
public class T11GuanYinHuaShen : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T11GuanYinHuaShen()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        // Assigned after base.Start(), so this value replaces whatever the base set.
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

        //主线物件，NPC支线
        m_NpcTaskList.Add(1605);
        m_NpcTaskList.Add(1604);
        m_NpcTaskList.Add(1603);
        m_NpcTaskList.Add(1601);
        m_NpcTaskList.Add(1519);    //循环支线
        m_NpcTaskList.Add(1517);
        m_NpcTaskList.Add(1510);
        m_NpcTaskList.Add(1503);
        m_NpcTaskList.Add(17);
    }

    public override void Init()
    {
        // Only a false result from SetNpcTaskTalk makes NpcTalkTouch clear both talk lists and
        // refill them from a random npctalk entry.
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
