/// <summary>
/// Lazily created singleton that shows and hides the sky shop board. The board asset is requested
/// only on the first Show(true). Until m_skyShopBoard is assigned, a call only sets priority; after
/// that, each call toggles the board and, when showing, resets its close state through InitClose.
/// </summary>
public class SkyShopManager : UIBase
{
    private static SkyShopManager m_Manager = null;
    public SkyShopBoard m_skyShopBoard;

    public static SkyShopManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkyShopManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        m_Name = "SkyShopManager";
        m_SrcName = "SkyShopBoard";
    }

    /// <summary>
    /// show和hide界面
    /// </summary>
    /// <param name="isShow"></param>
    public override void Show(bool isShow)
    {
        //发送加载消息
        if (!m_is_SendLoad && isShow)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        PrioritySet(isShow);//放在m_is_SendLoad后面，主要是为了避免执行2次EUI.Get().Load(m_SrcName)发送

        if (m_skyShopBoard != null)
        {
            m_skyShopBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_skyShopBoard.InitClose();
            }
        }
    }
}
