/// <summary>
/// Holds an item id and count, plus a binding index that starts at 1.
/// </summary>
public class Goods
{
	public int m_iID;
	public int m_iNum;
	public int m_index = 1;	// 道具当前绑定状态，不支持两个绑定状态道具共存一个格栏,服务端要求如果是绑定物品，index也默认加1
}
