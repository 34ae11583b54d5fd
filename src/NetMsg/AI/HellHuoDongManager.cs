/// <summary>
/// Shows the hell activity board and keeps a countdown that decides whether a main-screen button is
/// shown. The board asset is loaded on the first Show call. Each time the board is shown it is
/// reset and a request for the activity time goes out. SetTime passes a reply to the board only
/// while the board is active. SetMainUITime restarts the timer and stores a type and a count.
/// Update lowers the count on each timer pass; when the count reaches 1800 it stops the timer and
/// calls MainManager.SetHell. IsOpenTime reads that same state to decide whether the button shows.
/// </summary>
public class HellHuoDongManager : UIBase
{
    public bool m_isNotSee = false;
    private static HellHuoDongManager m_Manager;
    public HellHuoDongBoard m_Broad;
    public short m_Cnt = 0;
    private byte m_Type = 0;
    private int m_CD = 0;
    public bool m_IsClick = false;
    ETimer m_Time = new ETimer();

    public static HellHuoDongManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HellHuoDongManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "HellHuoDongManager";
        m_SrcName = "HellHuoDongBoard";
    }
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Reset();

                // 请求地狱的活动时间
                RecvHellHuoDongTimeMsg msg = new RecvHellHuoDongTimeMsg();
                msg.Send();  
            }
        }    
    }
    // 给界面设置时间
    public void SetTime(byte type, int timeSpan)
    {
        if (m_Broad != null && m_Broad.gameObject.active)
        {
            
            m_Broad.SetTime(type, timeSpan);
        }
    }
    public override void Update()
    {
        if (m_Time.TimePass(1))
        {
            // Pre-decrement: after SetMainUITime(2, 1805), the fifth pass makes it 1800, which
            // stops the timer, so SetHell fires once. A start of 1800 or less never matches, so
            // the count just keeps falling.
            if (--m_CD == 1800)
            {
                m_Time.Stop();
                MainManager.Get().SetHell();  // 重新刷地狱状态
            }
        }
    }
    // 主界面逻辑时间，默认值不受影响
    public void SetMainUITime(byte type, int timeSpan)
    {
        m_Time.Stop();
        m_Time.Start();
        m_Type = type;        
        m_CD = timeSpan;
        // Clearing the click flag lets IsOpenTime show the button again for the new period.
        m_IsClick = false;
    }
    // 是否需要显示该按钮
    public bool IsOpenTime()
    {
        if (!m_IsClick)
        {
            if (m_Type == 1 || m_Type == 0 || m_CD <= 1800)	// 1800 表示半小时
            {
                return true;
            }
        }
        return false;
    }

}
