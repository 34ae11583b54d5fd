/*
 * Manages the reward board. Show loads it once, blocks other operations while it is visible and
 * resets the star and label animation flags. When m_IsWait is set, Update waits for a boss's death
 * animation (two real-time seconds from SetMonster) before showing the board, and once the label
 * animation is done it opens the draw panel when the timer passes 1.0. A full-screen collider
 * object can block input, and GetRewardCost reads the price of the next card choice from the
 * globalconf table.
 */
using System;

using System.Collections;
using UnityEngine;
public class RewardManager : UIBase
{
	public ArrayList suijijiangl = new ArrayList();
	public ArrayList gudingjiangli = new ArrayList();
	private static RewardManager m_Manager;
    /// <summary>
    ///  对应的界面
    /// </summary>
	public RewardBroad		m_RB; 

    //终合程度
    public byte m_ZhongHeChengJi;

    private ObjMonster m_BossMonster;

    public bool m_IsWait;

	private int rewardNum;
	
	/// <summary>
	/// Capped at 3: setting 5 stores 3, and smaller values are kept as given.
	/// </summary>
	public int m_RewardNum{
		get{
			return rewardNum;
		}
		set{
			rewardNum = value > 3 ? 3  : value;	
		}
	}
	public int money = 0;
	public int exp = 0;
	
    public GameObject m_ShieldObj;  

    public int m_CurCount;
    public int m_SumCount;
    public int m_CostMoney;
	
    //星星是否显示完毕
    public bool m_FinishStarAni = false;
	
    //文字闪烁是否完毕
    public bool m_FinishLabelAni = false;

    public ETimer m_ETimer;

    public bool m_IsFinishRotationAni = false;

    public float m_PlayDieAniStartTimer;

    public float m_PlayDieAniEndTimer;

    /// <summary>
    /// Creates the instance on first use but, unlike RestTipManager.Get, does not call Init.
    /// </summary>
    public static RewardManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new RewardManager();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name		= "RewardManager";
		m_SrcName	= "RewardBroad";
		new PriorityUI(this, PriorityType.PRIOR_REWARD, WeightType.WEIGHT_ONE, false);

	}

	
	/// <summary>
	/// Every call clears both animation-finished flags, so Update waits for them to be set again
	/// before opening the draw panel; the timer is created lazily at the end.
	/// </summary>
	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if(m_RB != null)
		{
			m_FinishStarAni = false;
			m_FinishLabelAni = false;

		    m_RB.gameObject.SetActiveRecursively(isShow);
			ForbidOperate.Get().ForbidOtherOperate(m_RB.gameObject, isShow, false);
            if (isShow == true)
            {
                m_RB.ShowScene();
            }
		}

        if (m_ETimer == null)
        {
            m_ETimer = new ETimer();
        }
    }

    /// <summary>
    /// Lazily builds an invisible blocker, a box collider scaled to 1000x1000 under the UI anchor
    /// at z -100, then toggles it.
    /// </summary>
    public void ShieldOtherOp(bool isShield)
    {
        if (m_ShieldObj == null)
        {
            m_ShieldObj = new GameObject("ShieldObj");
            m_ShieldObj.transform.parent = GameObject.Find("UIRoot/Camera/Anchor").transform;
			m_ShieldObj.transform.localScale = new Vector3 (1000, 1000, 1);
            m_ShieldObj.transform.localPosition = new Vector3(0, 0, -100);
            m_ShieldObj.AddComponent<BoxCollider>();
        }
        m_ShieldObj.active = isShield;
    }

    /// <summary>
    /// Requires ShieldOtherOp to have created m_ShieldObj. Scale and position are local, so they
    /// are applied again after reparenting.
    /// </summary>
    public void SetShieldObjParent(Transform parent)
    {
        if (m_ShieldObj.transform.parent == parent)
        {
            return;
        }
        m_ShieldObj.transform.parent = parent;
		m_ShieldObj.transform.localScale = new Vector3 (1000, 1000, 1);
		m_ShieldObj.transform.localPosition = new Vector3 (0, 0, -100);
    }

	/// <summary>
	/// Toggles the board; while it has not loaded yet, this always shows it.
	/// </summary>
	public override void Show()
	{
		if(m_RB == null)
		{
			Show(true);	
		}
		else
		{
			if(m_RB.gameObject.active == true)
			{
				Show(false);
			}
			else
			{
				Show(true);
			}
		}
	}

    public void SetMonster(Int64 id)
    {
        m_BossMonster = ObjManager.Get().GetObjByGUID(id) as ObjMonster;
        // Both timestamps start at the current real time, so the two-second wait in Update counts
        // from here.
        m_PlayDieAniEndTimer = m_PlayDieAniStartTimer = Time.realtimeSinceStartup;
    }

    public override void Update()
    {
        // The && short-circuits, so m_ETimer, which Show creates, is only touched once the
        // label-animation flag is set.
        if (m_FinishLabelAni == true && m_ETimer.TimePass(1.0f) == true)
        {
            m_RB.ShowChouJiangPanel();
            m_ETimer.Stop();
        }
    // boss怪物的死亡动画完毕后，弹出奖励
	
        if (m_IsWait == false)
            return;
		
        // While the boss model still exists, the board waits two real-time seconds from SetMonster
        // (set at 10.0, polled at 12.1 shows it); if the boss or its model is gone, it shows at
        // once.
        if (m_BossMonster != null && m_BossMonster.m_DrawObj != null && m_BossMonster.m_DrawObj.m_Model != null)
        {
            m_PlayDieAniEndTimer = Time.realtimeSinceStartup;
            if (m_PlayDieAniEndTimer - m_PlayDieAniStartTimer >= 2.0f)
            {
                m_IsWait = false;
                m_PlayDieAniEndTimer = m_PlayDieAniStartTimer;
                m_BossMonster = null;
                Show(true);
            }
        }
        else
        {
            Show(true);
            m_IsWait = false;
        }
    }
	
	
	
	
	
    public void SetRestartData(int CurCount, int SumCount, int CostMoney)
    {
        m_CurCount = CurCount;
        m_SumCount = SumCount;
        m_CostMoney = CostMoney;
    }
	
	public int GetRewardCost(){
		Table tb = TableManager.Get().GetTableFrom("globalconf");
		// The key is 1-based: m_RewardNum 0 reads choosecard1 and 2 reads choosecard3.
		int value = Convert.ToInt32(tb.GetIniData("choosecard" + (m_RewardNum+1), "Value"));
        return value;
	}
}
