/*
 * Keeps the client's copy of the wing state in one WingData and forwards each server update to the
 * WingBoard view when that board exists. Get builds the single instance and runs Init. Show asks
 * EUI to load the board once. RankUp, LevelUp, SetLevelDan and PartnerYuHua write m_data before
 * passing their values on. Update counts m_iSurplusTime down on each one-second m_Timer tick and
 * redraws the board's time, and SetLevelDan and LoginPush restart that timer.
 */
using UnityEngine;

public class WingData
{
    public long m_i64MasterID = 0;
    public int m_iWingID = 0;
    public int m_iWingLevel = 0;
    public int m_iCurBless = 0;
    public int m_iJinDuZhi = 0;
    public int m_iSurplusTime = 0;
    public int m_iLowCnt = 0;
    public int m_iRateCnt = 0;
    public int m_iMaxRankLv = 0;
    public int m_iMaxLevel = 0;
    /// <summary>
    /// Starts at 1 instead of 0; SetLevelDan replaces it with the server's total.
    /// </summary>
    public int m_iTotalTime = 1;

    public System.Collections.Generic.List<int> m_YuHuaList = new System.Collections.Generic.List<int>();
}



public class WingManager : UIBase
{

    private static WingManager m_Manager = null;
    ETimer m_Timer = new ETimer();

    public WingData m_data = new WingData();

    public WingManager()
    { 
    }

    //单例模式
    public static WingManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new WingManager();
            // Init runs only here, on first creation, so m_Name and m_SrcName are set before any
            // Show.
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "WingManager";
        m_SrcName = "WingBoard";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        // The load is requested only once. Until m_Board has been set, later calls only record
        // m_isOpen.
        if (m_is_SendLoad == false)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
                m_Board.Reset();
        }
    }

    public void SetLevelDan(int LowNum, int mTotalTime, int mSurplusTime)
    {
        m_data.m_iLowCnt = LowNum;
        // The total time goes into both m_iRateCnt and m_iTotalTime; PartnerYuHua may later
        // overwrite m_iRateCnt alone.
        m_data.m_iRateCnt = m_data.m_iTotalTime = mTotalTime;
        m_data.m_iSurplusTime = mSurplusTime;
        // Restarting makes the countdown in Update start from this call. For example,
        // SetLevelDan(3, 600, 120) then shows 600 with 120, 119, 118, one step per tick.
        m_Timer.Stop();
        m_Timer.Start();
        if (m_Board != null)
        {
            m_Board.SetLevelDan(LowNum);
            m_Board.SetTime(mTotalTime, mSurplusTime);
        }
    }
    /*灵羽进阶
    *@params bless int 进阶祝福值
    *@params wingId int 灵羽id
    */

    public int m_iCurSelIndex = 0;
    public WingBoard m_Board = null;
    public void RankUp(int bless, int wingId, byte merr)
    {

        m_data.m_iWingID = wingId;
        m_data.m_iCurBless = bless;
        if (m_Board != null)
            m_Board.RankUp(bless, wingId, merr);
        // Only a merr of 0 plays the effect, and it moves the first child whose name contains
        // cb_link to local x 100000.
        if (merr == 0 && UICharacterManager.Get().GetMe() != null)
        {
            //灵羽进阶成功的特效
            ObjEffect_WingUp objEffect = new ObjEffect_WingUp(UICharacterManager.Get().GetMe());
            Transform[] trswings = UICharacterManager.Get().GetMe().m_DrawObj.m_Obj.GetComponentsInChildren<Transform>();
            foreach (Transform trswing in trswings)
            {
                if (trswing.gameObject.name.Contains("cb_link"))
                {
                    trswing.localPosition = new Vector3(100000, 0, 0);
                    break;
                }
            }
        }
    }


    /*灵羽升阶
    *@params jinduzhi int 升阶进度值
    *@params wingLv int 灵羽阶级
    */
    public void LevelUp(int jinduzhi, int wingLv, int m_iYuHuaDanCnt)
    {
        m_data.m_iJinDuZhi = jinduzhi;
        m_data.m_iWingLevel = wingLv;
        m_data.m_iLowCnt = m_iYuHuaDanCnt;
        if (m_Board != null)
            m_Board.LevelUp(jinduzhi, wingLv);
    }
    /*灵羽预画
    *@params total int 预画伙伴数量
    */
    public void PartnerYuHua(int total)
    {
        m_data.m_iRateCnt = total;
        if (m_Board != null)
        {
            m_Board.SetYuHuaPartner();
        }
    }

    public override void Update()
    {
        if(m_Timer.TimePass(1f))
        {
            // Stops at 0, so the count never goes negative while ticks continue.
            if (m_data.m_iSurplusTime > 0)
                m_data.m_iSurplusTime -= 1;
            if (m_Board != null && m_Board.gameObject.active == true)
            {
                m_Board.SetTime(m_data.m_iTotalTime, m_data.m_iSurplusTime);
            }

        }
    }
    /*
     * 登录推送相关的
     */
    public void LoginPush()
    {
        if (m_data.m_iSurplusTime > 0)//如果灵羽预画的cd大于0，则预画重新计时
        {
            // Restarting the timer makes the next decrement come a full tick after this call.
            m_Timer.Stop();
            m_Timer.Start();
            if (m_Board != null && m_Board.gameObject.active == true)
            {
                m_Board.Reset();//重新设置UI状态
            }
        }
    }
}
