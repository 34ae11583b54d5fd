/*
 * Shows one module button whose visibility follows a newcomer flag bit, and runs three per-frame
 * effects. These are an eight-frame sprite animation that calls Open on its third frame, a pulsing
 * bubble that hides itself after five seconds, and a throbbing exclamation sprite. CheckState
 * picks Open or Close from m_iCondition through IsNeed, and FirstOpen marks the cell open and
 * hands it to FirstOpenManager. Cells with m_IsTop set skip the child lookups in Awake and return
 * early from Update, Open, Close and the bubble and TanHao methods, so only m_bIsOpen changes for
 * them.
 */
using UnityEngine;

public class ModuleCell : MonoBehaviour {
    public EM_MODULES m_eModule;

    UISprite m_sprBg;
    UISprite m_sprGray;
    UISprite m_sprAnimation;
    bool m_bStart;
	public int m_iCondition;
	public bool m_bIsOpen ;

	ETimer m_Time = new ETimer();
	UILabel m_lblBubble;
	UISprite m_sprBubbleBG;
	bool m_bBubbleStart;
	GameObject m_goBubble;
	
	UISprite m_sprTanHao;
	bool m_bTanHaoStart;
	Vector3 m_vDefault;
	Vector3 m_vOffset;

    public bool m_IsTop;
	
    void Awake()
    {
        // Top cells have none of these children, so their sprite fields stay null.
        if (m_IsTop) { return; }
        m_sprBg         = transform.FindChild("Background").GetComponent<UISprite>();
        m_sprGray       = transform.FindChild("gray").GetComponent<UISprite>();
        m_sprAnimation  = transform.FindChild("animation").GetComponent<UISprite>();

		m_goBubble = transform.FindChild("Bubble").gameObject;
		m_lblBubble = transform.FindChild("Bubble/Label").GetComponent<UILabel>();
		m_sprBubbleBG = transform.FindChild("Bubble/Sprite(bubble)").GetComponent<UISprite>();
		
		m_sprTanHao = transform.FindChild("Sprite (activityOpen)").GetComponent<UISprite>();
		m_vDefault = m_sprTanHao.transform.localScale;
		// Upper bound of the pulse is 10% larger in x and y with z unchanged, and
		// UpdateNewActivity swings localScale between m_vDefault and this value.
		m_vOffset = Vector3.Scale(m_vDefault,new Vector3(1.1f,1.1f,1f));
		
		
    }
    void Update()
    {
        if (m_IsTop) { return; }
        if (m_bStart && m_sprAnimation != null)
        {
            mDelta += Time.deltaTime;
            float mYuZhi = 1.0f / 6.0f;
            if (mYuZhi < mDelta)
            {
                // Frames step every 1/6 s, and subtracting the step instead of zeroing keeps the
                // leftover time, so 0.2 s accumulated starts the next frame with about 0.033 s
                // already counted.
                mDelta = mYuZhi > 0 ? mDelta - mYuZhi : 0;
                // cnt runs 1 to 8 and picks sprites Module1 to Module8, and the ninth step hides
                // the animation and resets cnt, so a full run takes about 1.5 s.
                if (++cnt <= 8)
                {
                    m_sprAnimation.spriteName = "Module" + cnt;
                    if (cnt == 3)
                    {
                        Open();
                    }
                }
                else
                {
                    m_bStart = false;
                    m_sprAnimation.alpha = 0;
                    cnt = 0;
                }
            }
        }

		UpdateBubbleTitle();
		UpdateNewActivity();
    }
    
    public void Close()
    {
		// m_bIsOpen changes before the m_IsTop check, so top cells still track their state.
		m_bIsOpen = false;
        if (m_IsTop) { return; }
        // Zero scale hides the cell and the disabled collider stops it from getting clicks, and
        // Open reverses both.
        transform.localScale = Vector3.zero;
        m_sprAnimation.alpha = 0;
        m_sprBg.alpha = 0;
        m_sprGray.alpha = 0;
        collider.enabled = false;
    }
    public void FirstOpen()
    {	
		m_bIsOpen = true;
        FirstOpenManager.Get().Add(this);
    }
    public void Open()
    {
		m_bIsOpen = true;
        if (m_IsTop) { return; }
        transform.localScale = Vector3.one;
        m_sprBg.alpha = 1;
        m_sprGray.alpha = 0;
        collider.enabled = true;
    }
	/// <summary>
	/// Visible when the condition is 0 or its group bit is set, hidden otherwise.
	/// </summary>
	public void CheckState()
	{
		if(m_iCondition==0)//无条件可见
		{
			Open();
			return;
		}
		if(!IsNeed(m_iCondition))//已经解锁了
		{
			Open();
		}
		else
		{
			Close();
		}
	}
	/// <summary>
	/// Returns true while bit (groupid - 1) of m_iNewComerFlag is clear. For example, groupid 3
	/// tests mask 4, so a flag of 5 (binary 101) returns false. CheckState and BubbleStart test for
	/// groupid 0 before calling.
	/// </summary>
	public static bool IsNeed(int groupid)
	{
        int group = GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerFlag;
		int tmp = group & (1 << (groupid -1));
		if(tmp == 0)//组未开启
			return true;
	    return false;
	}
	
	int cnt;
	float mDelta;
	void UpdateBubbleTitle()
	{
		// While the bubble runs, its background alternates between alpha 1 and 0.7 every 1/6 s, on
		// a timer separate from the frame animation.
		if (m_bBubbleStart && m_sprBubbleBG != null)
        {
            mDelta2 += Time.deltaTime;
            float mYuZhi = 1.0f / 6.0f;
            if (mYuZhi < mDelta2)
            {
                mDelta2 = mYuZhi > 0 ? mDelta2 - mYuZhi : 0;
				bb = !bb;
				m_sprBubbleBG.alpha = bb == true ? 1f:0.7f;
            }
        }
	
		// Once m_Time.TimePass(5.0f) is true, the timer is stopped and the bubble hidden.
		if(m_Time.TimePass(5.0f))
		{
			m_Time.Stop();
			m_bBubbleStart = false;
			m_goBubble.SetActiveRecursively(false);
		}
	}
	private float mDelta2;
	bool bb = true;
	public  void BubbleStart(string context)
	{
		if (m_IsTop) { return; }
		
		// Cells whose unlock group is still off show no bubble.
		if(m_iCondition!=0 && IsNeed(m_iCondition))
			return ;
		
		// Stop then Start restarts the timer, so each new text gets its own display period.
		m_Time.Stop();
		m_Time.Start();
		m_bBubbleStart = true;
        MainBroad.s_bBeginHide = false;
		m_lblBubble.text = context;
		m_goBubble.SetActiveRecursively(true);
	}
	public void BubbleClose()
	{
		if (m_IsTop) { return; }
		m_Time.Stop();
		m_bBubbleStart = false;
		m_goBubble.SetActiveRecursively(false);
	}
	
	public void UpdateNewActivity()
	{
		if (m_sprTanHao != null && m_bTanHaoStart)
		{
			if(flag)
			{
				// Scale moves 12 units per second in x and y (4 × 3) and 3 in z, and only x is
				// tested, flipping direction at m_vOffset.x going up and at m_vDefault.x going
				// down.
				m_sprTanHao.transform.localScale += mvDelta * Time.deltaTime * 3f;

	           if (m_sprTanHao.transform.localScale.x >= m_vOffset.x)
	            {
	                flag = false;
	            }
        	}
			else
			{
				m_sprTanHao.transform.localScale -= mvDelta * Time.deltaTime * 3f;

	           if (m_sprTanHao.transform.localScale.x <= m_vDefault.x)
	            {
	                flag = true;
	            }
        	}
    	}
	}
	
	Vector3 mvDelta = new Vector3(4f,4f,1f);
	bool flag = true;

        //新功能
        public void TanHaoOpen()
        {
            if (m_IsTop) { return; }
            // TanHaoClose later hides the sprite and stops the pulse but leaves its scale wherever
            // it stopped.
            m_bTanHaoStart = true;
            m_sprTanHao.alpha = 1;
            MainBroad.s_bBeginHide = false;
        }

        public void TanHaoClose()
        {
            if (m_IsTop) { return; }
            m_bTanHaoStart = false;
            m_sprTanHao.alpha = 0;
        }

}
