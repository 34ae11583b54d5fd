/// <summary>
/// Lazily created singleton for the tooltip board. Get does not call Init, so m_SrcName is set only
/// once Init is called. Show records the open state, sends the load request once, and toggles
/// m_Broad once it is set.
/// </summary>
public class ToolTipManager : UIBase {

    public TooltipBroad  m_Broad;
    static private ToolTipManager m_Manager;


    public static ToolTipManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ToolTipManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ToolTipManager";
        m_SrcName = "TooltipBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
        }
    }
}
