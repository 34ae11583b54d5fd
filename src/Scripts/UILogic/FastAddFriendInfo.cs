/// <summary>
/// Holds one player's name, sex, profession and level for a quick-add or request row, plus a flag
/// marking the entry handled.
/// </summary>
public class FastAddFriendInfo
{   // 给值:数据都是从发送的客户端发送过来的数据
    // 如果是 [8143-ServerInform 11] 窗口中[快速添加好友]的显示消息，数据都是从发送的客户端发送过来的数据
    public string rolename = string.Empty;
    public short sex;
    public short prof;
    public short level;
    public bool isdealed;

    public void Copy(string rn, short sx, short prf, short lvl)
    {
        rolename = rn;
        sex = sx;
        prof = prf;
        level = lvl;
    }
}
