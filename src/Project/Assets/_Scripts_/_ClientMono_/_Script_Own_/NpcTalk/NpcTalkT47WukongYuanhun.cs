/// <summary>
/// NPC that offers talk for task 1615, falls back to a random npctalk entry when SetNpcTaskTalk
/// returns false, and opens the shared NPC dialog on click.
/// </summary>
public class T47WukongYuanhun : NpcBaseTalk
{
    public T47WukongYuanhun()
    {
    }

    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        m_NpcTaskList.Add(1615);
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
        NPCDialogManager.Get().Show(this);
    }
}
