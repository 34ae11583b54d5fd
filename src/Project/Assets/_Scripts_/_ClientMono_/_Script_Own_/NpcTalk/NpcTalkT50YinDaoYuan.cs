public class T50YinDaoYuan : NpcBaseTalk
{
    public T50YinDaoYuan()
    {
    }

    public override void Start()
    {
        base.Start();

        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
    }

    /// <summary>
    /// Left empty, so touching this NPC opens nothing from this class.
    /// </summary>
    public override void ShowUIBoard()
    {
    }
}
