/*
 * NPC that gets talk like the others, through task talk or a random npctalk fallback in Init, but
 * whose board opens CultivateManager.OpenCultiBroad rather than the NPC dialog.
 */
using UnityEngine;

/// <summary>
/// 打坐Npc对话
/// </summary>
public class T40ShuangXiu : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T40ShuangXiu()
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


    public override void ShowUIBoard()
    {
        CultivateManager.Get().OpenCultiBroad();
    }
}
