/*
 * Dialog NPC that adds five task ids in two groups; Init tries task talk with a random npctalk
 * fallback, and ShowUIBoard opens NPCDialogManager with this object.
 */
using UnityEngine;

/// <summary>
/// 土地公NPC对话
/// </summary>
public class T41TuDiGong : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T41TuDiGong()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;

	    // Appended in the order written after base.Start(); nothing here removes duplicates.
	    m_NpcTaskList.Add(1505);//花果山
	    m_NpcTaskList.Add(1518);
        
	    m_NpcTaskList.Add(1600);//长安
	    m_NpcTaskList.Add(1602);
	    m_NpcTaskList.Add(1614);
    }

    public override void Init()
    {
        // A false result makes NpcTalkTouch clear and refill both talk lists.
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
