///武将修整数据类
public class CultivateData
{
    /// <summary>
    /// The class has only fields and no methods, so callers read and change these defaults
    /// directly; nothing here ties the per-refresh cost to its cap.
    /// </summary>
    public int m_levelLimit = 40;         /// 等级限制
    public int m_remainTimes;           /// 剩余回血次数
    public int m_cultiState;
    public int m_cultivateID = 1;             /// 第一次进入玩法时触发修整的id
    public int m_freeRefreshTimes = 3;    /// 武将每日免费刷新次数，适用所有武将
    public int m_ybcost = 2;          /// 刷新一次需要2元宝
    public int m_ybcostLimit = 20;        /// 元宝消耗量上限value
    public int m_refreshtimes = 0;
    public int m_callNvWaCost = 150;
}
