/*
 * Keeps one world object's server data (id, kind, level, hp and mp) and drives it through two
 * state machines: m_StateMac for the animated action and m_AIMac for behaviour. Moving works in a
 * chain: MoveTo fills m_WayPointList and issues a run action; the walking states' On* handlers
 * call Walk every frame; Walk uses up the way points; Arrive then stands the object and fires the
 * callback that MoveTo stored. Do* methods only queue a clip through SetNextAction. UpdateAction
 * later makes that clip current and measures its progress, and the one-shot On* handlers return to
 * standing once the clip is over. Only the player's own object (OBJ_TYPE_ME) finds paths and sends
 * run and stop messages.
 */
using System;
using System.Collections;
using UnityEngine;
using Games.GlobeDefine;

// A monster or NPC of the map, and the base of the players, doubles and soldiers.
public class ObjMonster : MyObj
{
    /// <summary>
    /// Receives the attr given to MoveTo; it is called at most once, when Arrive runs.
    /// </summary>
    public delegate void OnArriveFunc(int attr);

    // npc types (GetNPCType) as the skill and target code names them; see NPC_TYPE
    public const int MONSTER_JOB_NPC = (int)NPC_TYPE.NPC_NORMAL;
    public const int MONSTER_JOB_TRAP = (int)NPC_TYPE.NPC_TYPE_TRAP;
    public const int MONSTER_JOB_GENERAL = (int)NPC_TYPE.OB_NPC_BOSS;
    public const int MONSTER_JOB_TRAINER = (int)NPC_TYPE.NPC_TYPE_TRAINER;
    public const int MONSTER_JOB_YUANJUN = (int)NPC_TYPE.NPC_TYPE_YUANJUN;
    public const int MONSTER_JOB_COLLECTION = (int)NPC_TYPE.NPC_WORKER;
    public const int MONSTER_JOB_CITY_POWER = (int)NPC_TYPE.NPC_TYPE_CITY_POWER;
    public const int MONSTER_JOB_BATTLEGROUND_RSC_SHOW = (int)NPC_TYPE.NPC_TYPE_BATTLEGROUND_RSC_SHOW;
    public const int MONSTER_JOB_WOODINFECTED = (int)NPC_TYPE.NPC_TYPE_WOODINFECTED;
    public const int MONSTER_JOB_FIERCE_FIGHTING = (int)NPC_TYPE.NPC_TYPE_FIERCE_FIGHTING;

    /// <summary>
    /// Backs every Get/Set override in the server-data section below.
    /// </summary>
    public DataMonster m_MonsterData = new DataMonster();
    /// <summary>
    /// AIState_Attack reads this each frame and returns to idle when it is null or dead; DoSiWang
    /// and StopToIdle clear it.
    /// </summary>
    public MyObj m_Target = null;
    public ArrayList m_WayPointList = new ArrayList();     // Vector3 points still to walk through
    /// <summary>
    /// MoveTo sends this to the server as m_Dist, and Walk subtracts it only on the last way point:
    /// with 3 units left and 0.5 here, the object walks 2.5.
    /// </summary>
    public float m_ReachTargetDist = 0.01f;                 // stop this near the last way point
    public float m_CurSpeedMag = 5f;                        // walking speed, units a second (the server sends it)
    public float m_AvrDeltaTime = 0.04f;                    // smoothed frame time, for turning
    public long m_SyncGUID = -1;                            // the player whose client moves this npc
    /// <summary>
    /// Read by nothing in this class.
    /// </summary>
    public int m_CurSkillID;
    public bool m_Rided = false;
    public ObjEffect m_RideEffect = null;
    public BloodBar m_BillBorad = null;                     // name and blood board over the head
    public bool BeAttackForBloodBar = false;
    public bool OnFire = false;                             // in combat (RecvNM_NPC_ISONFIRE)
    public BossCDManager BossCDManager;

    /// <summary>
    /// Set by MoveTo, cleared by StopMoving, and read and cleared by Arrive.
    /// </summary>
    protected OnArriveFunc m_ArriveFunc = null;
    protected int m_ArriveAttr = 0;
    /// <summary>
    /// The Time.time at which the current clip started; UpdateAction measures progress from it.
    /// </summary>
    float m_ActionStartTime;

    /// <summary>
    /// All action states and all AI states are registered before the first ChangeState to idle. A
    /// subclass constructor runs after this one and may overwrite m_Type, which the OBJ_TYPE_ME
    /// checks further down depend on.
    /// </summary>
    public ObjMonster()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_MONSTER;
        m_DrawObj = new EDrawObj(this);
        BossCDManager = new BossCDManager(this);

        m_StateMac.RegState(new ActionState_ZhanLi(this));
        m_StateMac.RegState(new ActionState_XiuXian(this));
        m_StateMac.RegState(new ActionState_GuiBai(this));
        m_StateMac.RegState(new ActionState_TiaoYue1(this));
        m_StateMac.RegState(new ActionState_TiaoYue2(this));
        m_StateMac.RegState(new ActionState_TiaoYue3(this));
        m_StateMac.RegState(new ActionState_CaiJi(this));
        m_StateMac.RegState(new ActionState_XingLi(this));
        m_StateMac.RegState(new ActionState_TiaoXin(this));
        m_StateMac.RegState(new ActionState_DaZuo1(this));
        m_StateMac.RegState(new ActionState_DaZuo2(this));
        m_StateMac.RegState(new ActionState_DaZuo3(this));
        m_StateMac.RegState(new ActionState_PaoBu(this));
        m_StateMac.RegState(new ActionState_Ride(this));
        m_StateMac.RegState(new ActionState_JingJie(this));
        m_StateMac.RegState(new ActionState_ShouJi(this));
        m_StateMac.RegState(new ActionState_GongJi1(this));
        m_StateMac.RegState(new ActionState_GongJi2(this));
        m_StateMac.RegState(new ActionState_GongJi3(this));
        m_StateMac.RegState(new ActionState_JiDao(this));
        m_StateMac.RegState(new ActionState_ShiFa(this));
        m_StateMac.RegState(new ActionState_JiYun(this));
        m_StateMac.RegState(new ActionState_SiWang(this));
        m_StateMac.RegState(new ActionState_ZouLu(this));
        m_StateMac.RegState(new ActionState_FengYingJianLan(this));
        m_StateMac.RegState(new ActionState_JueYingZhan(this));
        m_StateMac.RegState(new ActionState_HuanMieSha(this));
        m_StateMac.RegState(new ActionState_JianQiZongHeng(this));
        m_StateMac.RegState(new ActionState_ShiPoTianJing(this));
        m_StateMac.RegState(new ActionState_YanBoJingYing(this));
        m_StateMac.RegState(new ActionState_ZhouTianNiXing(this));
        m_StateMac.RegState(new ActionState_ZhuFaGuiYuan(this));
        m_StateMac.RegState(new ActionState_TianRenHeYi(this));
        m_StateMac.RegState(new ActionState_Talk(this));
        m_StateMac.RegState(new ActionState_CangLeiPo(this));
        m_StateMac.RegState(new ActionState_SanWeiZhenHuo(this));
        m_StateMac.RegState(new ActionState_YuJianShu(this));
        m_StateMac.RegState(new ActionState_JiuTianLeiDong(this));
        m_StateMac.RegState(new ActionState_DianYao(this));
        m_StateMac.RegState(new ActionState_XuanHuJiShi(this));
        m_StateMac.RegState(new ActionState_Combo1(this));
        m_StateMac.RegState(new ActionState_Combo1_Post(this));
        m_StateMac.RegState(new ActionState_Combo2(this));
        m_StateMac.RegState(new ActionState_Combo2_Post(this));
        m_StateMac.RegState(new ActionState_Combo3(this));
        m_StateMac.RegState(new ActionState_Combo3_Post(this));
        m_StateMac.RegState(new ActionState_JinGangBuHuai(this));
        m_StateMac.RegState(new ActionState_HuanMieLuanWu(this));
        m_StateMac.RegState(new ActionState_WuXiangMieSha(this));
        m_StateMac.RegState(new ActionState_TianDiBengHuai(this));
        m_StateMac.RegState(new ActionState_ShenHunJuJi(this));
        m_StateMac.RegState(new ActionState_ZhuFaWuWo(this));
        m_StateMac.RegState(new ActionState_ZhuXingWuChang(this));
        m_StateMac.RegState(new ActionState_JiuSiYiSheng(this));
        m_StateMac.RegState(new ActionState_YiLianTuoSheng(this));
        m_StateMac.RegState(new ActionState_HanTianDongDi(this));
        m_StateMac.RegState(new ActionState_XuanFengYingZhan(this));
        m_StateMac.RegState(new ActionState_HaiNaTianDi(this));
        m_StateMac.RegState(new ActionState_NiePanZhiQu(this));
        m_StateMac.RegState(new ActionState_HuiChun(this));
        m_StateMac.RegState(new ActionState_YaoQianShu(this));
        m_StateMac.RegState(new ActionState_ZhaoBing(this));

        m_AIMac.RegState(new AIState_Idle(this));
        m_AIMac.RegState(new AIState_Attack(this));
        m_AIMac.RegState(new AIState_RideUp(this));
        m_AIMac.RegState(new AIState_RideDown(this));
        m_AIMac.RegState(new AIState_Ride(this));
        m_AIMac.RegState(new AIState_Move(this));
        m_AIMac.RegState(new AIState_SiWang(this));
        m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
    }

    public override void Init()
    {
        base.Init();
        m_GPos = GetPosition();
        m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
    }

    public override void Tick()
    {
        // Moves 10% toward this frame's time on each tick: 0.04 with a 0.1 s frame becomes 0.046,
        // so a single slow frame barely shifts it.
        m_AvrDeltaTime = Mathf.Lerp(m_AvrDeltaTime, Time.deltaTime, 0.1f);
        base.Tick();
        BossCDManager.Tick();
        // one damage number a frame: the ones waiting (DamageDisplayCommond) come out in the next frames
        BeAttackForBloodBar = false;
        if (m_BillBorad != null)
        {
            // Keeps the board over the model's top, at the position raised by the model height and
            // converted to a screen point.
            m_BillBorad.SetPosition(Util.getUINameScreenPosition(GetPosition() + new Vector3(0, GetModelHeight(), 0)));
        }
    }

    public override void Destroy()
    {
        if (m_BillBorad != null)
        {
            // The board is destroyed and the reference nulled before base.Destroy, so nothing
            // below keeps using a destroyed board.
            m_BillBorad.Destroy();
            m_BillBorad = null;
        }
        base.Destroy();
    }

    //=======================================================================
    // data sent by the server (RecvMapNPCMsg)

    public override long GetGUID()
    {
        return m_MonsterData.m_GUID;
    }

    public override int GetNPCID()
    {
        return m_MonsterData.m_NpcID;
    }

    public override byte GetNPCType()
    {
        return m_MonsterData.m_NpcType;
    }

    public override string GetName()
    {
        // An empty display name falls back to the name looked up by npc id.
        if (m_MonsterData.m_DispName != string.Empty)
        {
            return m_MonsterData.m_DispName;
        }
        return ObjManager.Get().GetNameByID(m_MonsterData.m_NpcID);
    }

    public override short GetLevel()
    {
        return m_MonsterData.m_Level;
    }

    public override void SetLevel(short level)
    {
        m_MonsterData.m_Level = level;
    }

    public override int GetHp()
    {
        return m_MonsterData.m_CurHp;
    }

    public override int GetMaxHp()
    {
        return m_MonsterData.m_MaxHp;
    }

    public override void SetHp(int hp)
    {
        m_MonsterData.m_CurHp = hp;
        // A zero max hp would divide by zero, so the bar is left as it is; hp 250 of 1000 sets it
        // to 0.25.
        if (m_BillBorad != null && m_MonsterData.m_MaxHp > 0)
        {
            m_BillBorad.SetBlood(hp * 1.0f / m_MonsterData.m_MaxHp);
        }
    }

    public override int GetMp()
    {
        return m_MonsterData.m_CurMp;
    }

    public override int GetMaxMp()
    {
        return m_MonsterData.m_MaxMp;
    }

    public override void SetMp(int mp)
    {
        m_MonsterData.m_CurMp = mp;
    }

    // 能被Tab选中的(敌对)怪
    public bool IsTabSelectType()
    {
        // Checks the object type first, so any subclass that sets another m_Type is never
        // Tab-selectable, whatever its npc type.
        if (GetObjType() != OBJ_TYPE.OBJ_TYPE_MONSTER)
        {
            return false;
        }
        int type = GetNPCType();
        return type == (int)NPC_TYPE.OB_NPC_NORMAL || type == (int)NPC_TYPE.OB_NPC_ELITE ||
            type == (int)NPC_TYPE.OB_NPC_BOSS;
    }

    // npc_main "script": the NpcBaseTalk class put on a talking NPC, empty if none
    public static string GetNpcScriptName(int npcId)
    {
        Table table = TableManager.Get().GetTableFrom("npc_main");
        if (table == null)
        {
            return string.Empty;
        }
        string name = table.GetIniData(npcId.ToString(), "script");
        // A missing entry and "0" both mean the NPC has no script.
        if (name == null || name == "0")
        {
            return string.Empty;
        }
        return name;
    }

    //=======================================================================
    // buffs (RecvAddBuff, RecvDelBuffMsg): kinds from the buff table as RecvSeeOtherBuffListMsg reads them; a buff
    // already on is started again with the new time

    public override bool AddBuff(int id, int TimeSpan)
    {
        // A buff that is already on is restarted with the new time span and not added a second
        // time; the method returns true in both cases.
        foreach (BuffObj buff in m_BuffDataList)
        {
            if (buff.m_iBuffID == id)
            {
                buff.m_TimeSpan = TimeSpan;
                buff.Reset();
                return true;
            }
        }
        Table table = TableManager.Get().GetTableFrom("buff");
        // Convert.ToInt32 turns a null cell into 0 and throws FormatException on text that is not
        // a number.
        int motivate = System.Convert.ToInt32(table.GetIniData(id.ToString(), "motivation"));
        int disWhenDie = System.Convert.ToInt32(table.GetIniData(id.ToString(), "disWhenDie"));
        BuffObj added = new BuffObj(this, id, motivate, disWhenDie, TimeSpan);
        // The buff goes into the list before Start runs.
        m_BuffDataList.Add(added);
        added.Start();
        return true;
    }

    public override bool DelBuf(int id)
    {
        foreach (BuffObj buff in m_BuffDataList)
        {
            if (buff.m_iBuffID == id)
            {
                // Removing from m_BuffDataList inside its own foreach is only allowed because the
                // method returns straight away; going on with the loop after the list changed
                // would throw.
                m_BuffDataList.Remove(buff);
                buff.Destory();
                return true;
            }
        }
        return false;
    }

    //=======================================================================
    // name board

    public virtual BloodBarBoardManager.BloodBarType GetBoardType()
    {
        // Boss and elite kinds get the large board, every kind that is not Tab-selectable
        // (including every non-monster type) gets the NPC board, and ordinary monsters get the
        // normal one; npc type 2, for example, gets NPC.
        int type = GetNPCType();
        if (type == (int)NPC_TYPE.OB_NPC_BOSS || type == (int)NPC_TYPE.OB_NPC_ELITE)
        {
            return BloodBarBoardManager.BloodBarType.LARGE;
        }
        if (!IsTabSelectType())
        {
            return BloodBarBoardManager.BloodBarType.NPC;
        }
        return BloodBarBoardManager.BloodBarType.NORMAL;
    }

    public virtual string GetBoardName()
    {
        return GetName();
    }

    public virtual void CreateName()
    {
        // The old board is destroyed first, so each object has at most one.
        if (m_BillBorad != null)
        {
            m_BillBorad.Destroy();
        }
        m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(GetBoardType());
        if (m_BillBorad == null)
        {
            // When no board was created, m_BillBorad stays null, and Tick, SetHp, Hide, Show and
            // TaskEffect all skip it.
            return;
        }
        m_BillBorad.name = GetBoardName();
        m_BillBorad.SetNameColor(GetRankColor());
        m_BillBorad.SetLevel(GetLevel());
        if (GetMaxHp() > 0)
        {
            m_BillBorad.SetBlood(GetHp() * 1.0f / GetMaxHp());
        }
        // The board starts shown or hidden to match the model.
        m_BillBorad.active = IsModelVisible();
    }

    public void TaskEffect(TaskEffectType type)
    {
        if (m_BillBorad != null)
        {
            m_BillBorad.taskType = type;
        }
    }

    //=======================================================================
    // model

    public void SetPosition(Vector3 pos)
    {
        m_CPos = pos;
        if (m_DrawObj != null)
        {
            m_DrawObj.SetPosition(pos);
            m_DrawObj.UpdatePos();
        }
    }

    // The ground under a point (the point itself where nothing is under it).
    public Vector3 GetHitPoint(Vector3 pos)
    {
        RaycastHit hit;
        // Casts a ray straight down from height 200, leaving out the "Player" layer so that
        // players' colliders are not taken for ground; ground above 200 is not found.
        if (Physics.Raycast(new Vector3(pos.x, 200, pos.z), -Vector3.up, out hit, Mathf.Infinity,
            ~(1 << GameMain.m_sGameMain.m_LayerDic["Player"])))
        {
            return hit.point;
        }
        return pos;
    }

    public Collider GetCollider()
    {
        if (m_DrawObj == null)
        {
            return null;
        }
        return m_DrawObj.GetCollider();
    }

    // Colliders are on only while a tap is tested against them (MyGameInput).
    public void EnableCollider()
    {
        Collider c = GetCollider();
        if (c != null)
        {
            c.enabled = true;
        }
    }

    public void DisableCollider()
    {
        Collider c = GetCollider();
        if (c != null)
        {
            c.enabled = false;
        }
    }

    public void Hide()
    {
        if (m_DrawObj != null)
        {
            m_DrawObj.Hide();
        }
        if (m_BillBorad != null)
        {
            m_BillBorad.active = false;
        }
    }

    public void Show()
    {
        if (m_DrawObj != null)
        {
            m_DrawObj.Show();
        }
        if (m_BillBorad != null)
        {
            m_BillBorad.active = true;
        }
    }

    public override void UpdateAction()
    {
        // A queued action replaces the current one only once. Its fields are copied, progress and
        // the over flag are reset, and the queue is emptied so the same clip does not restart on
        // the next frame.
        if (!string.IsNullOrEmpty(m_NextAction.m_ActionIDS))
        {
            m_CurrentAction.m_ActionIDS = m_NextAction.m_ActionIDS;
            m_CurrentAction.m_ActMode = m_NextAction.m_ActMode;
            m_CurrentAction.m_ActType = m_NextAction.m_ActType;
            m_CurrentAction.m_bRewind = m_NextAction.m_bRewind;
            m_CurrentAction.m_CurrentPercent = 0;
            m_CurrentAction.m_LastPercent = 0;
            m_CurrentAction.m_IsOver = false;
            m_NextAction.m_ActionIDS = string.Empty;
            m_ActionStartTime = Time.time;
            if (m_DrawObj != null)
            {
                m_DrawObj.PlayAction(m_CurrentAction);
            }
        }
        if (string.IsNullOrEmpty(m_CurrentAction.m_ActionIDS))
        {
            return;
        }
        float length = GetActionLength(m_CurrentAction.m_ActionIDS);
        m_CurrentAction.m_LastPercent = m_CurrentAction.m_CurrentPercent;
        // Progress is the elapsed time divided by the clip length: 0.5 s into a 2 s clip gives
        // 0.25. A length of 0 gives 1 at once.
        m_CurrentAction.m_CurrentPercent = length > 0 ? (Time.time - m_ActionStartTime) / length : 1f;
        // Looping clips keep counting past 1 but are never marked over.
        if (m_CurrentAction.m_ActMode == (int)EACT_ACTION_MODE.ACT_MODE_ONCE && m_CurrentAction.m_CurrentPercent >= 1f)
        {
            m_CurrentAction.m_IsOver = true;
        }
    }

    // Length of the model's clip; 0 where the model has none (art not loaded), so a one-shot action ends at once.
    float GetActionLength(string name)
    {
        if (m_DrawObj == null || m_DrawObj.m_Model == null || m_DrawObj.m_Model.m_Anim == null)
        {
            return 0;
        }
        AnimationState state = m_DrawObj.m_Model.m_Anim[name];
        if (state == null)
        {
            return 0;
        }
        return state.length;
    }

    //=======================================================================
    // moving

    // Walks to a position (the player along PathFind's way points; a place it cannot reach is not set out for)
    // and calls func(attr) on arriving.
    public virtual void MoveTo(Vector3 pos, OnArriveFunc func = null, int attr = 0)
    {
        Vector3[] path = null;
        // Only the player's own object searches for a path; every other object walks straight to
        // pos as a single way point.
        if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
        {
            path = PathFind.Get().FindPath(GetPosition(), pos);
            // An empty path means the point cannot be reached, so the method returns before
            // anything changes: the old way points and callback are kept. A null path falls back
            // to the straight line.
            if (path != null && path.Length == 0)
            {
                return;
            }
        }
        m_ArriveFunc = func;
        m_ArriveAttr = attr;
        m_WayPointList.Clear();
        if (path != null)
        {
            for (int i = 0; i < path.Length; i++)
            {
                m_WayPointList.Add(path[i]);
            }
        }
        else
        {
            m_WayPointList.Add(pos);
        }
        // m_GPos holds the goal. AIState_Attack compares it with the target's position to decide
        // whether to move again.
        m_GPos = pos;
        if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
        {
            // Sent after the way points and goal are set, because the message carries m_GPos.
            SendRunMsg();
        }
        // A PaoBu action command is created only when m_bSendMove is false; the walking states'
        // On* handlers are what call Walk.
        if (!m_bSendMove)
        {
            new ObjActionCommond_PaoBu(this);
        }
    }

    // Stops where it stands; the arrive callback is dropped and an attack given up (auto-battle off: ButGuaQi).
    public void StopMoving()
    {
        // The callback is dropped first, so stopping never counts as arriving.
        m_ArriveFunc = null;
        if (GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
        {
            m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
        }
        // Whether the object was moving is taken before the list is cleared, so the stop message
        // and the stand command go out only when there was a move to stop.
        bool moving = m_WayPointList.Count > 0 || m_bSendMove;
        m_WayPointList.Clear();
        // The goal becomes the current position, so a later check against m_GPos sees no pending
        // move.
        m_GPos = GetPosition();
        if (moving)
        {
            if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
            {
                SendStopMsg();
            }
            new ObjActionCommond_ZhanLi(this);
        }
    }

    /// <summary>
    /// Goes further than StopMoving: it also clears the queued action and AI commands and the
    /// target, and forces both machines to idle and standing.
    /// </summary>
    public void StopToIdle()
    {
        StopMoving();
        ClearActCmd();
        ClearAICmd();
        m_Target = null;
        m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
        m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
    }

    // One step along the way points at m_CurSpeedMag; arriving stands the object and calls back.
    public override void Walk()
    {
        if (m_DrawObj == null)
        {
            return;
        }
        // An empty list arrives at once, which covers a MoveTo to the spot where the object
        // already is.
        if (m_WayPointList.Count == 0)
        {
            Arrive();
            return;
        }
        Vector3 pos = GetPosition();
        Vector3 dest = (Vector3)m_WayPointList[0];
        Vector3 dir = dest - pos;
        // Only the horizontal distance counts; y is dropped.
        dir.y = 0;
        float left = dir.magnitude;
        if (m_WayPointList.Count == 1)
        {
            // The final leg stops m_ReachTargetDist short of the point.
            left -= m_ReachTargetDist;
        }
        // For example, 5 units a second over a 0.04 s frame gives 0.2 units per frame.
        float step = m_CurSpeedMag * Time.deltaTime;
        // Within one step, the object moves only the distance left, so it never overshoots, and
        // the way point is removed; a negative remainder, already inside the stop distance, does
        // not move it at all.
        if (left <= step)
        {
            if (left > 0)
            {
                m_DrawObj.Move(dir.normalized * left);
            }
            m_WayPointList.RemoveAt(0);
            if (m_WayPointList.Count == 0)
            {
                Arrive();
            }
            return;
        }
        m_DrawObj.Move(dir.normalized * step);
        // m_CPos follows the draw object's next position only on full steps; Arrive sets it when
        // the last point is reached.
        m_CPos = m_DrawObj.m_NextPosition;
    }

    void Arrive()
    {
        // The callback is copied and cleared before it runs, so a callback that calls MoveTo keeps
        // the new callback it sets.
        OnArriveFunc func = m_ArriveFunc;
        m_ArriveFunc = null;
        m_CPos = GetPosition();
        if (m_Type == OBJ_TYPE.OBJ_TYPE_ME)
        {
            SendStopMsg();
        }
        // The object stands before the callback runs, so a callback can start another action on
        // top of standing.
        m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
        if (func != null)
        {
            func(m_ArriveAttr);
        }
    }

    void SendRunMsg()
    {
        // Run and stop messages go out only in GAME_STATE_GAME; outside it, moves stay local.
        if (GameMain.m_sGameMain.GetGameState() != (int)GAME_STATE.GAME_STATE_GAME)
        {
            return;
        }
        SPCRunMsg msg = new SPCRunMsg();
        msg.m_GUID = GetGUID();
        msg.m_Pos = m_GPos;
        msg.m_Dist = m_ReachTargetDist;
        msg.Send();
    }

    void SendStopMsg()
    {
        if (GameMain.m_sGameMain.GetGameState() != (int)GAME_STATE.GAME_STATE_GAME)
        {
            return;
        }
        SPCStopMsg msg = new SPCStopMsg();
        msg.m_GUID = GetGUID();
        msg.m_Pos = GetPosition();
        // Only the y Euler angle is sent as the facing.
        msg.m_Dir = GetDirection().y;
        msg.Send();
    }

    public void SendSPCPosMsg(Vector3 pos)
    {
        SPCPosMsg msg = new SPCPosMsg();
        msg.m_GUID = GetGUID();
        msg.m_Pos = pos;
        msg.m_Dir = GetDirection().y;
        msg.Send();
    }

    public void SendNPCToPosMsg(Vector3 pos)
    {
        NPCToPosMsg msg = new NPCToPosMsg();
        msg.m_GUID = GetGUID();
        msg.m_Pos = pos;
        // The flag is 1 only for OBJ_TYPE_SOLDIERs.
        msg.m_bIsSoldier = (byte)(m_Type == OBJ_TYPE.OBJ_TYPE_SOLDIERs ? 1 : 0);
        msg.Send();
    }

    //=======================================================================
    // actions: each state plays its clip ("jc_" and the action's name)

    public override void DoZhanLi()
    {
        // Looping actions pass 1 as the last argument and one-shot actions pass 0, throughout this
        // section.
        SetNextAction("jc_zhan_li", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void DoXiuXian()
    {
        SetNextAction("jc_xiu_xian", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void DoJingJie()
    {
        SetNextAction("jc_jing_jie", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void DoPaoBu()
    {
        SetNextAction("jc_pao_bu", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    /// <summary>
    /// Running, flying, riding and walking all move through Walk on every update of their state.
    /// </summary>
    public override void OnPaoBu()
    {
        Walk();
    }

    public override void DoFeiXing()
    {
        SetNextAction("jc_fei_xing", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void OnFeiXing()
    {
        Walk();
    }

    public override void OnRide()
    {
        Walk();
    }

    public override void DoZouLu()
    {
        SetNextAction("jc_zou_lu", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void OnZouLu()
    {
        Walk();
    }

    public override void DoCaiJi()
    {
        SetNextAction("jc_cai_ji", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void DoDaZuo1()
    {
        SetNextAction("jc_da_zuo", (int)EACT_ACTION_MODE.ACT_MODE_LOOP, 1);
    }

    public override void DoShouJi()
    {
        SetNextAction("jc_shou_ji", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnShouJi()
    {
        // The one-shot states (hit, the three attacks and casting) return to standing through
        // BackToStand.
        BackToStand();
    }

    public override void DoGongJi1()
    {
        SetNextAction("jc_gong_ji_1", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnGongJi1()
    {
        BackToStand();
    }

    public override void DoGongJi2()
    {
        SetNextAction("jc_gong_ji_2", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnGongJi2()
    {
        BackToStand();
    }

    public override void DoGongJi3()
    {
        SetNextAction("jc_gong_ji_3", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnGongJi3()
    {
        BackToStand();
    }

    public override void DoShiFa()
    {
        SetNextAction("jc_shi_fa", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnShiFa()
    {
        BackToStand();
    }

    public override void DoSiWang()
    {
        // Marking the object dead and dropping its path and target stops Walk, and makes
        // AIState_Attack go idle.
        m_IsDead = true;
        m_WayPointList.Clear();
        m_Target = null;
        SetNextAction("jc_si_wang", (int)EACT_ACTION_MODE.ACT_MODE_ONCE, 0);
    }

    public override void OnRelive(float x, float y)
    {
        m_IsDead = false;
        // The y argument is used as the z coordinate, and the height comes from the ground under
        // that point.
        SetBorn(GetHitPoint(new Vector3(x, 0, y)));
        m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
        m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
        if (m_BillBorad != null)
        {
            // Restores the board's normal colour after death.
            m_BillBorad.SetColorNormal();
        }
    }

    // A one-shot action whose clip has played goes back to standing (ActionState_ZhanLi stands the hostile kinds alert).
    void BackToStand()
    {
        // Waits until no other action is queued and the current clip is over; a queued action wins
        // over going back to standing.
        if (string.IsNullOrEmpty(m_NextAction.m_ActionIDS) && m_CurrentAction.m_IsOver)
        {
            m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
        }
    }
}
