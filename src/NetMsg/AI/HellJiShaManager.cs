
/// <summary>
/// Singleton for the hell kill board, created with a PriorityUI that takes this manager. Show loads
/// the board once and passes m_Func to the loader as its callback. Both tip methods act on the
/// board directly when it exists. When it does not exist yet, each stores itself in m_Func and
/// calls Show(false), so that first load starts with the method as its callback. The isShow
/// argument of that call is not kept. ShowChangGuanInfo also hides the kill tip whenever
/// m_data.m_iSkillBossCnt is 0.
/// </summary>
public class HellJiShaManager : UIBase
{
    private static HellJiShaManager m_Manager;
    public HellJiShaBoard m_Broad;
    EUISectionFunc m_Func = null;

    public HellData m_data = new HellData();
    public static HellJiShaManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HellJiShaManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "HellJiShaManager";
        m_SrcName = "HellJiShaBoard";
        PriorityUI priority = new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_ONE, true);
    }
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {

            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, m_Func, true);



        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
        }
    }
    // 是否显示屠戮成性的提示
    public void ShowJiShaTiShi(bool isShow)
    {
        if (m_Broad == null)
        {
            m_Func = new EUISectionFunc(ShowJiShaTiShi);
            Show(false);
        }
        else
        {
            if (m_Broad != null)
            {
                m_Broad.ShowJiShaTiShi(isShow);
            }
        }
    }

	
    public void ShowChangGuanInfo(bool isShow)
    {
        if (m_Broad == null)
        {
            m_Func = new EUISectionFunc(ShowChangGuanInfo);
            Show(false);
        }
        else
        {
            if (m_Broad != null)
            {
                m_Broad.ShowChuangGuanInfo(isShow);
                if (m_data.m_iSkillBossCnt == 0)
                    m_Broad.ShowJiShaTiShi(false);   //屠戮10个成性时,撞关就可以去掉tip
            }
        }
    }
}
