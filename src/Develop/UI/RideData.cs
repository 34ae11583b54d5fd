/// <summary>
/// One ride entry: index, icon name, description and ridden flag. The two-argument constructor
/// leaves the icon name null and replaces the "Null" description with the "name" value from the
/// "ride" table, keyed by the index as text.
/// </summary>
public class RideData
{
	public int		m_Index;		// 点数
	public string	m_IconName;		// 图标名称
	public string	m_Desc;			// 描述
	public bool		m_Rided;		// 是否玩家已经骑乘

    public RideData(int index, bool rided, string iconName, string desc)
    {
        m_Index = index;
        m_IconName = iconName;
        m_Desc = desc;
        m_Rided = rided;
    }
	
	public RideData(int index, bool rided)
    {
        m_Index = index;
        m_Rided = rided;
        m_Desc = "Null";
        Table table = TableManager.Get().GetTableFrom("ride");
        m_Desc = table.GetIniData(index.ToString(), "name");
    }
}
