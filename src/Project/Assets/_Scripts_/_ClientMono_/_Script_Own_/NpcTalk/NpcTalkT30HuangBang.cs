/// <summary>
/// Task-list NPC whose Init tries SetNpcTaskTalk and otherwise takes a random talk, but whose board
/// calls LoopTaskManager.OpenLoopTask instead of the NPC dialog.
/// </summary>
public class T30HuangBang : NpcBaseTalk
{
    public T30HuangBang()
    {
    }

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
        LoopTaskManager.Get().OpenLoopTask();
    }
}
