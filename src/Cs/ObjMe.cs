/*
 * Per-frame logic, movement helpers and panel refreshes for the object typed OBJ_TYPE_ME. Init
 * sets up the data collection and starts the stick timer. Logic runs each frame: it drops the
 * selected target once it leaves the viewport, sends a sync message every few seconds while
 * m_SyncCount is positive, and toggles the screen alarm from the health ratio. The movement
 * helpers set m_ReachTargetDist and then call MoveTo.
 */
using UnityEngine;
using ProtoBuf;

public class ObjMe : ObjOther
{
    public MeDataCollection m_Data = new MeDataCollection();

    public bool m_bkicked;
    public float m_fLastBattleTime;
    public float m_fLeaveMapTime = 3f;

    /// <summary>
    /// StickWalkTo makes up to this many fallback probes, and accepts a ground point only within
    /// m_MaxStickBlockHeight of the current height.
    /// </summary>
    int m_MaxStickWalkCount = 4;
    float m_MaxStickBlockHeight = 1f;
    /// <summary>
    /// Limits StickWalkTo to one move every m_StickBlockTime seconds.
    /// </summary>
    ETimer m_StickTimer = new ETimer();
    float m_StickBlockTime = 0.25f;

    /// <summary>
    /// Logic creates this timer the first time m_SyncCount is positive, so it stays null until
    /// then.
    /// </summary>
    ETimer m_SyncTimer = null;
    public int m_SyncCount = 0;
    float m_SyncBlockTime = 4f;
    public bool m_bFenShenInited = false;

    private bool showScreenAlarm = false;
    private float showScreenAlarmHpPercent = 0.3f;

    public ObjMe()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_ME;
        m_bDestroyOnClear = false;
    }

    public override void Init()
    {
        base.Init();
        m_Data.Init();
        m_Data.InitItemList(m_ItemList);
        m_StickTimer.Start();
    }

    /// <summary>
    /// Picks the open panel that shows the given storage location and refreshes it. Each branch
    /// checks for null first because a panel may not exist.
    /// </summary>
    public void SendBroadChangeMSG(eBroadType bt)
    {
        switch (bt)
        {
            case eBroadType.WHERE_EQUIP:
                //refresh equip
                if ((GeneralManager.Get().m_Broad != null) && GeneralManager.Get().m_Broad.gameObject.active)
                {
                    GeneralManager.Get().m_Broad.SetSelectData(-1);
                }
                // The role panel is refreshed only when no role is selected (id -1).
                if ((RoleManager.Get().m_Broad != null) && RoleManager.Get().m_Broad.gameObject.active && (RoleManager.Get().m_Broad.m_iCurSelRoleId == (-1)))
                {
                    RoleManager.Get().m_Broad.SetSelectData(-1, false);
                }
                break;

            case eBroadType.WHERE_CARRY:
                if (BagManager.Get().mbd != null)
                {
                    BagManager.Get().mbd.RefreshItemList();
                    BagManager.Get().mbd.ShowCurrentPanel(true);
                }
                FaBaoSelectBroad otherBroad = FaBaoSelectManager.Get().m_FaBaoSelectBroad;
                if (otherBroad != null && otherBroad.gameObject.active)
                {
                    otherBroad.UpdateShow();
                }
                break;

            case eBroadType.WHERE_STORE:
                if (CangkuManager.Get().mbd != null)
                {
                    CangkuManager.Get().mbd.RefreshItemList();
                    CangkuManager.Get().mbd.ShowCurrentPanel(true);
                }
                FaBaoSelectBroad OtherBroad = FaBaoSelectManager.Get().m_FaBaoSelectBroad;
                if (OtherBroad != null && OtherBroad.gameObject.active)
                {
                    OtherBroad.UpdateShow();
                }
                break;

            case eBroadType.WHERE_BAGUALU:
                if (BagItemMsg.bagualuForMsg != null)
                {
                    BagItemMsg.bagualuForMsg.GetComponent<BagualuBroad>().change = true;
                }
                break;

            case eBroadType.WHERE_BOSSTOWER:
                if (BagItemMsg.bosstwoerForMsg != null)
                {
                    BagItemMsg.bosstwoerForMsg.GetComponent<BossTowerBroad>().Refresh();
                }
                break;

            default:
                break;
        }
    }


    public void FindPathTo(Vector3 pos, ObjMonster.OnArriveFunc func = null, int attr = 0)
    {
        // A running skill is not interrupted, but MoveTo is still called.
        if (m_AIMac.m_CurrentState.m_StateType != (int)OBJ_AI_STATE.STATE_SKILL)
            m_AIMac.ChangeState(OBJ_AI_STATE.STATE_MOVE);
        m_ReachTargetDist = 2f;
        MoveTo(pos, func, attr);
    }
    public void FindPathTo(Vector3 pos, float reachDist, ObjMonster.OnArriveFunc func = null, int attr = 0)
    {
        if (m_AIMac.m_CurrentState.m_StateType != (int)OBJ_AI_STATE.STATE_SKILL)
            m_AIMac.ChangeState(OBJ_AI_STATE.STATE_MOVE);
        // Clamps the distance, so 0 or a negative value becomes 0.01.
        reachDist = Mathf.Max(reachDist, 0.01f);
        m_ReachTargetDist = reachDist;
        MoveTo(pos, func, attr);
    }
    public void MoveToTransport(Vector3 pos, ObjMonster.OnArriveFunc func = null, int attr = 0)
    {
        if (m_AIMac.m_CurrentState.m_StateType != (int)OBJ_AI_STATE.STATE_SKILL)
            m_AIMac.ChangeState(OBJ_AI_STATE.STATE_MOVE);
        // Uses a near-exact arrival distance of 0.01, where FindPathTo's default is 2.
        m_ReachTargetDist = 0.01f;
        MoveTo(pos, func, attr);
    }

    public bool CanLeaveMap()
    {
        // Uses the realtimeSinceStartup clock, so m_fLastBattleTime must be set on that clock.
        // With a battle at 100.0 s, a check at 102.5 s gives 2.5 < 3 and returns false.
        if (Time.realtimeSinceStartup - m_fLastBattleTime < m_fLeaveMapTime)
            return false;
        return true;
    }

    public override void Logic()
    {
        base.Logic();

        if (m_Target != null)
        {
            Vector3 viewpos;
            // In either auto mode the viewport point is fixed at the centre, so the target is
            // never dropped.
            if (GuajiManager.Get().m_bGuaji || GuajiManager.Get().m_bTaskGuaji)
            {
                viewpos = new Vector3(0.5f, 0.5f, 0);
            }
            else
            {
                viewpos = Camera.main.WorldToViewportPoint(m_Target.GetPosition());
            }
            // Viewport coordinates outside 0 to 1 mean the target is off screen.
            if (viewpos.x > 1.0f || viewpos.x < 0.0f || viewpos.y > 1.0f || viewpos.y < 0.0f)
            {
                if (GameMain.m_sGameMain.m_SelectedCircle != null)
                    GameMain.m_sGameMain.m_SelectedCircle.Hide();
                m_Target = null;
                ObjectManager.Get().Clear();
            }
        }
        if (m_SyncCount > 0)
        {
            if (m_SyncTimer == null)
            {
                m_SyncTimer = new ETimer();
                m_SyncTimer.Start();
            }
            // Resetting after each send repeats the message every m_SyncBlockTime seconds for as
            // long as m_SyncCount stays positive.
            if (m_SyncTimer.TimePass(m_SyncBlockTime))
            {
                SendSyncOnTimerMsg msg = new SendSyncOnTimerMsg();
                msg.m_GUID = GetGUID();
                msg.Send();
                m_SyncTimer.Reset();
            }
        }
        // Multiplying by 1f forces float division. With 250 of 1000 HP the ratio is 0.25, below
        // 0.3, so the alarm shows; at exactly 0.3 neither branch runs and the alarm keeps its
        // state.
        float hpPercent = GetHp() * 1f / GetMaxHp();
        if (hpPercent < showScreenAlarmHpPercent)
        {
           ScreenAlarmManager.Get().Show(true);
        }
        else if (hpPercent > showScreenAlarmHpPercent)
        {
           ScreenAlarmManager.Get().Show(false);
        }
        // Runs after the HP check, so death always hides the alarm.
        if (IsDead())
        {
            ScreenAlarmManager.Get().Show(false);
        }
    }

    public void StickWalkTo(Vector3 TPos)
    {
        if (!m_StickTimer.TimePass(m_StickBlockTime))
            return;
        m_StickTimer.Reset();
        m_ReachTargetDist = 0.01f;
        Vector3 hitPnt = GetStickHitPoint(TPos);
        Vector3 mePos = GetPosition();
        // While riding, the position is raised by the ride height, so it is lowered here to
        // compare against the ground.
        if (GetAIState() == OBJ_AI_STATE.STATE_RIDE)
            mePos.y -= AIState_RideUp.m_Height;
        Vector3 TPosDir = TPos - mePos;
        int i = 0;
        // While the hit point is more than 1 unit above or below, the code probes closer along the
        // path at (4-i)/5 of the way: 0.8, 0.6, 0.4, then 0.2. If every probe fails, i ends at 4
        // and no move is made.
        for (; Mathf.Abs(hitPnt.y - mePos.y) > m_MaxStickBlockHeight && i < m_MaxStickWalkCount; ++i)
        {
            hitPnt = GetStickHitPoint(mePos + (m_MaxStickWalkCount - i) / (m_MaxStickWalkCount + 1.0f) * TPosDir);
        }
        if (i < m_MaxStickWalkCount)
            MoveTo(hitPnt);
    }

    public override bool IsModelVisible()
    {
        return true;
    }
}
