using UnityEngine;

/// <summary>
/// 云栈洞NPC 清风小场NPC对话文件
/// </summary>
public class T24Xiaochang : NpcBaseTalk
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public T24Xiaochang()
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
    /// Left empty, so touching this NPC opens no board from this class.
    /// </summary>
    public override void ShowUIBoard()
    {
    }
}
