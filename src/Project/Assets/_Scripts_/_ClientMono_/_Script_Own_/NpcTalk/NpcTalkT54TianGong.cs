using UnityEngine;

/// <summary>
/// 天宫NPC对话
/// </summary>
public class T54TianGong : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T54TianGong()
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

    /// <summary>
    /// Talk is still set up here even though touching opens the god region board.
    /// </summary>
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
        // Both tags are assigned before Show(true) is called, so they are already in place when it
        // runs.
        SkyActivityCoverManager.Get().m_tag = SkyActivityTag.COVER;
        GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_SKY;
        GodRegionManager.Get().Show(true);
    }
}
