using UnityEngine;

/// <summary>
/// 杂货商NPC对话
/// </summary>
public class T10ZaHuoShang : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T10ZaHuoShang()
    {

    }



    /// <summary>
    /// 初始化函数
    /// </summary>
    public override void Start()
    {
        // base.Start runs first, so the dialog type set after it replaces any value base.Start
        // leaves.
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
    }

    /// <summary>
    /// Left empty, so touching this NPC opens no board from this class.
    /// </summary>
    public override void ShowUIBoard()
    {
    }
}
