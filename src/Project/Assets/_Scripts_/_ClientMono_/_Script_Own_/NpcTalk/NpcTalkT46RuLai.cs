/// <summary>
/// NPC with no task list or Init override; showing its board only queues flow-word id 10319 on
/// ScreenFlowWordMgr instead of opening a dialog.
/// </summary>
public class T46RuLai : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T46RuLai()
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

    public override void ShowUIBoard()
    {
        ScreenFlowWordMgr.Get().Add(10319);
    }
}
