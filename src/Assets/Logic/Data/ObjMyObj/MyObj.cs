/*
 * Defines the base game object and the action states that drive it. Constructing a MyObj gives it
 * a string instance ID from a shared counter, its attribute data, an action state machine, an AI
 * state machine and command lists, and registers it with ObjManager. Each Tick runs the AI
 * machine, then the action machine, then UpdateAction, Logic and the draw object's Tick, and does
 * nothing once Destroy has marked the object for deletion. Destroy clears the command lists
 * through CommondManager, frees the draw object and hands the object to ObjManager's delete list.
 * Each ActionState class binds one OBJ_ACTION value to the object's hooks: EnterState calls a Do
 * method, Excute calls the matching On method, and LeaveState resets flags or the current action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////
//
///////////////////////////////////////////////////////////////////////////////

public class MyObj
{
    /// <summary>
    /// Shared by every MyObj. The post-increment in the constructor gives the first object "0", the
    /// second "1", and so on, and the uint wraps to 0 past its maximum.
    /// </summary>
    public static uint m_sIDCreater = 0;
    /// <summary>
    /// Set once in the constructor from m_sIDCreater and emptied by Destroy.
    /// </summary>
    public string m_InsIDS = string.Empty;

    // 通用属性
    public Vector3 m_CPos;                                  // 正在渲染的位置
    /// <summary>
    /// GetPosition falls back to this when there is no draw object, and SetBorn writes it.
    /// </summary>
    public Vector3 m_BPos;                                  // 原始位置
    /// <summary>
    /// SetDest changes only this field; SetBorn sets it together with m_CPos and m_BPos.
    /// </summary>
    public Vector3 m_GPos;                                  // 下一步位置
    public string m_Name = string.Empty;
    public OBJ_TYPE m_Type = OBJ_TYPE.OBJ_TYPE_BASE;        // 类型
    /// <summary>
    /// Null until assigned outside this class. The getters below fall back to defaults when it is
    /// null, but the CreateDraw overloads need it set.
    /// </summary>
    public EDrawObj m_DrawObj = null;
    /// <summary>
    /// Used as the Y component of the direction vector passed to the draw object in CreateDraw.
    /// </summary>
    public float m_CurrentDir;                              // 当前朝向
    /// <summary>
    /// PlayActionOK, PlayActionFrame and ClearAction all work on the current action; SetNextAction
    /// only writes m_NextAction.
    /// </summary>
    public EAction m_CurrentAction = null;
    public EAction m_NextAction = null;
    /// <summary>
    /// Destroy destroys the timer and sets this field to null, so code running after Destroy cannot
    /// expect a timer.
    /// </summary>
    public ETimer m_Timer = new ETimer();
    public Data_ATTR m_BaseAttr = null;
    /// <summary>
    /// m_StateMac holds the ObjActionState classes below, and GetActionState reads its current
    /// state. m_AIMac runs before it in each Tick, and GetAIState reads it.
    /// </summary>
    public StateMachine m_StateMac = null;
    public StateMachine m_AIMac = null;
    public bool m_bDestroyOnClear = true;
    /// <summary>
    /// Set only by Destroy in this class. Once it is true, Tick and FixedTick return at once.
    /// </summary>
    public bool m_IsWaitToDel = false;
    /// <summary>
    /// Init resets it to false and IsDead returns it. ObjEffect_ZhaoMu ends itself when it is true.
    /// </summary>
    public bool m_IsDead = false;
    public float m_RefreshTime = 0;
    /// <summary>
    /// Untyped lists of Commond objects. ClearActCmd and ClearAICmd cast each entry back to
    /// Commond, which the typed Add methods guarantee.
    /// </summary>
    public ArrayList m_ActionCommondList = null;
    public ArrayList m_AICommondList = null;
    /// <summary>
    /// These three flags are raised while certain action states are active. ActionState_PaoBu and
    /// ActionState_Ride set m_bSendMove, ActionState_ZhaoBing and ActionState_JiYun set
    /// m_bSkillMove, and ActionState_GongJi1 to 3 set m_bAttacking; each state clears its flag in
    /// LeaveState.
    /// </summary>
    public bool m_bSendMove = false;
    public bool m_bSkillMove = false;
    public bool m_bAttacking = false;
    /// <summary>
    /// Created empty in the constructor. The base AddBuff and DelBuf do not touch it.
    /// </summary>
    public List<BuffObj> m_BuffDataList;    // buff列表

    public MyObj()
    {
        // The ID string is assigned first. ObjManager.AddObj is called before the command lists
        // and the buff list exist, so they are still null at that point.
        m_InsIDS = (m_sIDCreater++).ToString();
        // 时间
        m_RefreshTime = 0.0f;

        // 初始化数据
        m_BaseAttr = new Data_ATTR();
        m_StateMac = new StateMachine();
        m_AIMac = new StateMachine();
        m_CurrentAction = new EAction();
        m_NextAction = new EAction();

        // 模型
        ObjManager.Get().AddObj(this);

        // 指令队列
        m_ActionCommondList = new ArrayList();
        m_AICommondList = new ArrayList();

        // buff
        m_BuffDataList = new List<BuffObj>();
    }

    /// <summary>
    /// Commands are appended in order, and a duplicate becomes a separate entry.
    /// </summary>
    public void AddActCmd(Commond Cmd)
    {
        m_ActionCommondList.Add(Cmd);
    }

    /// <summary>
    /// ArrayList.Remove drops only the first matching entry and does nothing if the command is
    /// absent.
    /// </summary>
    public void ProcActCmd(Commond Cmd)
    {
        m_ActionCommondList.Remove(Cmd);
    }

    public void ClearActCmd()
    {
        // Each command is passed to CommondManager.DellCommond in list order, then the whole list
        // is emptied in one step.
        int ii = 0;
        for (ii = 0; ii < m_ActionCommondList.Count; ii++)
        {
            CommondManager.Get().DellCommond((Commond)m_ActionCommondList[ii]);
        }
        m_ActionCommondList.Clear();
    }

    public void AddAICmd(Commond Cmd)
    {
        m_AICommondList.Add(Cmd);
    }

    public void ProcAICmd(Commond Cmd)
    {
        m_AICommondList.Remove(Cmd);
    }

    public void ClearAICmd()
    {
        // Same order as ClearActCmd, applied to the AI command list.
        int ii = 0;
        for (ii = 0; ii < m_AICommondList.Count; ii++)
        {
            CommondManager.Get().DellCommond((Commond)m_AICommondList[ii]);
        }
        m_AICommondList.Clear();
    }

    public virtual void Init()
    {
        // Marks the object alive and moves the action machine to the ZhanLi state, whose
        // EnterState picks the idle hook by object type.
        m_IsDead = false;
        m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
    }

    // 渲染时调用, 两次FixedTick之间只调用一次
    public virtual void Tick()
    {
        // Per tick the order is: AI machine, action machine, UpdateAction, Logic, then the draw
        // object's Tick. A marked object skips all of it.
        if (m_IsWaitToDel)
        {
            return;
        }
        RunAI();
        RunState();
        UpdateAction();
        Logic();
        if(m_DrawObj != null)
        {
            m_DrawObj.Tick();
        }
    }

    // 1/25秒调用, 两次Tick之间可能调用多次
    public virtual void FixedTick()
    {
        // The base version does nothing beyond the deletion check.
        if (m_IsWaitToDel)
        {
            return;
        }
    }

    public virtual void Destroy()
    {
        // The object is marked first so that Tick stops. Then the name, ID, timer, both command
        // lists and the draw object are cleared, and the object goes to ObjManager's delete list
        // instead of being removed here. The timer null check lets a second call get past that
        // step.
        m_IsWaitToDel = true;
        m_Name = string.Empty;
        m_InsIDS = string.Empty;
        if (m_Timer != null)
        {
            m_Timer.Destroy();
        }
        m_Timer = null;
        ClearActCmd();
        ClearAICmd();
        // 模型
        DestoryDraw();
        ObjManager.Get().AddDel(this);

    }

    //获得对象类型
    public OBJ_TYPE GetObjType()
    {
        return m_Type;
    }

    /// <summary>
    /// From here on, the base accessors return placeholders (-1, 0, 1, an empty string or white)
    /// and the setters do nothing. A subclass must override a getter and setter pair for it to
    /// carry data.
    /// </summary>
    public virtual long GetGUID()
    {
        return -1;
    }

    public virtual int GetNPCID()
    {
        return -1;
    }

    public virtual byte GetNPCType()
    {
        return 0;
    }

    public virtual string GetName()
    {
        return m_Name;
    }

    public virtual int GetClass()
    {
        return -1;
    }

    public virtual short GetLevel()
    {
        return 1;
    }

    public virtual byte GetRank()
    {
        return 1;
    }

    public virtual Color GetRankColor()
    {
        return Color.white;
    }

    public virtual byte GetGender()
    {
        return 0;
    }

    public virtual void SetLevel(short level)
    {
    }

    public virtual int GetCurExp()
    {
        return -1;
    }

    public virtual void SetCurExp(int curexp)
    {
    }

    public virtual int GetNeedExp()
    {
        return -1;
    }

    public virtual void SetNeedExp(int needexp)
    {
    }

    public virtual int GetCurMana()
    {
        return -1;
    }

    public virtual void SetCurMana(int curMana)
    {
    }

    public virtual int GetMaxMana()
    {
        return -1;
    }

    public virtual void SetMaxMana(int maxMana)
    {
    }

    public virtual int GetCurAnger()
    {
        return -1;
    }

    public virtual void SetCurAnger(int curAnger)
    {
    }

    public virtual void SetMaxAnger(int maxAnger)
    {
    }

    public virtual string GetCurTitle(int titleID)
    {
        return string.Empty;
    }

    public virtual string GetCurTitle()
    {
        return string.Empty;
    }

    public Vector3 GetPosition()
    {
        // Without a draw object, the spawn position m_BPos is returned, not m_CPos or m_GPos.
        if (m_DrawObj == null)
        {
            return m_BPos;
        }
        return m_DrawObj.GetPosition();
    }

    public float GetModelHeight()
    {
        // Model height and width are 0 when there is no draw object.
        if (m_DrawObj == null)
        {
            return 0;
        }
        return m_DrawObj.m_fHeight;
    }

    public float GetModelWidth()
    {
        if (m_DrawObj == null)
        {
            return 0;
        }
        return m_DrawObj.m_fWidth;
    }

    public Vector3 GetColliderPosition()
    {
        if (m_DrawObj == null)
        {
            // Without a draw object, the fixed point (-10000, -10000, -10000) is returned in place
            // of a real position.
            return new Vector3(-10000, -10000, -10000);
        }
        return m_DrawObj.GetColliderPosition();
    }

    public Vector3 GetDirection()
    {
        // Returns the zero vector without a draw object; SetDirection and PointTo are silently
        // skipped in that case.
        if (m_DrawObj == null)
        {
            return Vector3.zero;
        }
        return m_DrawObj.GetDirection();
    }

    public void SetDirection(Vector3 dir)
    {
        if (m_DrawObj != null)
        {
            m_DrawObj.SetDirection(dir);
        }
    }

    public void PointTo(MyObj obj)
    {
        if (m_DrawObj != null)
        {
            m_DrawObj.PointTo(obj);
        }
    }

    public OBJ_ACTION GetActionState()
    {
        // OBJ_STATE_MAX is returned when the action machine has no current state. GetAIState
        // returns STATE_BUG in the same case.
        if (m_StateMac.m_CurrentState != null)
        {
            return (OBJ_ACTION)m_StateMac.m_CurrentState.GetState();
        }
        return OBJ_ACTION.OBJ_STATE_MAX;
    }

    public OBJ_AI_STATE GetAIState()
    {
        if (m_AIMac.m_CurrentState != null)
        {
            return (OBJ_AI_STATE)m_AIMac.m_CurrentState.GetState();
        }
        return OBJ_AI_STATE.STATE_BUG;
    }

    /// <summary>
    /// HP, MP, anger and the values after them return -1 in the base class, so callers get -1 for
    /// objects that do not override them.
    /// </summary>
    public virtual int GetHp()
    {
        return -1;
    }
    public virtual int GetMaxHp()
    {
        return -1;
    }
    public virtual int GetMp()
    {
        return -1;
    }
    public virtual int GetMaxMp()
    {
        return -1;
    }
    public virtual void SetHp(int hp)
    {
    }

    public virtual void SetMp(int mp)
    {
    }

    public virtual int GetAnger()
    {
        return -1;
    }

    public virtual int GetMaxAnger()
    {
        return -1;
    }

    public virtual short GetFastAdd()
    {
        return -1;
    }

    //头像
    public virtual int GetHead()
    {
        return 0;
    }

    public virtual int GetBarrackId()
    {
        return -1;
    }

    public virtual string GetBarracksName()
    {
        return string.Empty;
    }

    public virtual string GetGuild()
    {
        return string.Empty;
    }

    public virtual void SetVipLv(int viplv)
    {
    }

    public virtual int GetVipLv()
    {
        return 0;
    }
    public virtual int GetGold()
    {
        return 0;
    }

    public virtual int GetYuanBao()
    {
        return 0;
    }

    public virtual void SetJiFen(int cnt)
    {

    }
    public virtual int GetJiFen()
    {
        return 0;
    }

    public virtual int GetBagItemCount()
    {
        return 0;
    }

    public virtual int GetCangkuItemCount()
    {
        return 0;
    }

    // AI更新
    public virtual void RunAI()
    {
        // Runs only the AI state machine; Tick calls it before RunState.
        m_AIMac.Run();
    }

    // 状态更新
    public virtual void RunState()
    {
        m_StateMac.Run();
    }

    // 动作更新
    public virtual void UpdateAction()
    {
    }

    // 朝向更新
    public virtual void UpdateDirection()
    {
        // Delegates to the draw object and does nothing without one.
        if (m_DrawObj == null)
        {
            return;
        }

        m_DrawObj.UpdateDirection();
    }

    // 设置下一个动作
    public void SetNextAction(string ActS, int Mode, int Type)
    {
        // This overload leaves m_bRewind as the last call set it; use the four-argument overload
        // to change it. m_IsOver is reset so the queued action counts as not finished.
        m_NextAction.m_ActionIDS = ActS;
        m_NextAction.m_ActMode = Mode;
        m_NextAction.m_ActType = Type;
        m_NextAction.m_IsOver = false;
    }
    public void SetNextAction(string ActS, int Mode, int Type, bool Rewind)
    {
        m_NextAction.m_ActionIDS = ActS;
        m_NextAction.m_ActMode = Mode;
        m_NextAction.m_ActType = Type;
        m_NextAction.m_bRewind = Rewind;
        m_NextAction.m_IsOver = false;
    }

    // 清除动作
    public void ClearAction()
    {
        // Resets the current action, not m_NextAction: empty ID, mode 1, progress 0 and not over.
        // Afterwards PlayActionOK returns false for any non-empty ID.
        m_CurrentAction.m_ActionIDS = string.Empty;
        m_CurrentAction.m_ActMode = 1;
        m_CurrentAction.m_CurrentPercent = 0;
        m_CurrentAction.m_IsOver = false;
    }

    // 是否在播放某个动作
    public bool PlayActionOK(string ActIDS)
    {
        // 是否是同一个动作
        if (m_CurrentAction.m_ActionIDS != ActIDS)
        {
            // Example: if the current action matches and is in ACT_MODE_ONCE with m_IsOver false,
            // the result is false. It turns true once m_IsOver becomes true. In any other mode, a
            // matching ID gives true at once.
            return false;
        }

        if (m_CurrentAction.m_ActMode == (int)EACT_ACTION_MODE.ACT_MODE_ONCE &&
            m_CurrentAction.m_IsOver == false)
        {
            return false;
        }

        return true;
    }

    public float PlayActionFrame()
    {
        // Returns the stored progress value, which ClearAction sets to 0.
        return m_CurrentAction.m_CurrentPercent;
    }

    public bool IsEffect()
    {
        // True only for OBJ_TYPE_EFFECT.
        if (OBJ_TYPE.OBJ_TYPE_EFFECT == m_Type)
        {
            return true;
        }
        return false;
    }

    // 创建模型
    public virtual void CreateDraw(string modName, float modSize)
    {
        // m_DrawObj must already be assigned because it is used without a null check. The model is
        // built, turned to m_CurrentDir around Y and placed on the ground, and only then is its
        // start position sent.
        m_DrawObj.CreateModel(this, modName, modSize);
        m_DrawObj.SetDirection(new Vector3(0, m_CurrentDir, 0));
        m_DrawObj.PlaceOnGround();
        m_DrawObj.SendStartPos();
    }

    public virtual void CreateDraw(string modName, float modSize, string weapon, string fabao)
    {
        // Same sequence, with weapon and fabao passed to the model.
        m_DrawObj.CreateModel(this, modName, modSize, weapon, fabao);
        m_DrawObj.SetDirection(new Vector3(0, m_CurrentDir, 0));
        m_DrawObj.PlaceOnGround();
        m_DrawObj.SendStartPos();
    }

    //创建模型（人物部件）
    public virtual void CreateDraw(string skeleton, string face, string weapon, string wing, string hair, string body, string hand, string foot, float size)
    {
        // Same sequence for a model assembled from separate part names.
        m_DrawObj.CreateModel(this, skeleton, face, weapon, wing, hair, body, hand, foot, size);
        m_DrawObj.SetDirection(new Vector3(0, m_CurrentDir, 0));
        m_DrawObj.PlaceOnGround();
        m_DrawObj.SendStartPos();
    }

    public virtual void UpdateEuip()
    {
    }
    public virtual void DestoryDraw()
    {
        // Setting m_DrawObj to null makes a second call do nothing and switches the getters above
        // to their fallbacks.
        if (m_DrawObj == null)
        {
            return;
        }
        m_DrawObj.Destory();
        m_DrawObj = null;
    }

    // 在动态对象节点中处理
    public void EnterPath()
    {
    }
    public void LeavePath()
    {
    }

    // 返回基础属性
    public Data_ATTR GetBaseAttr()
    {
        return m_BaseAttr;
    }
	
	// 更新基础属性 包括装备加成坐骑加成之类的
    public virtual void UpdateAttr()
    {

    }

    // 设置出生点
    public virtual void SetBorn(Vector3 pos)
    {
        // All three positions are set equal, so the object starts with no pending move. The draw
        // object is moved only if it exists.
        m_CPos = m_BPos = m_GPos = pos;
        if (m_DrawObj != null)
        {
            m_DrawObj.SetPosition(pos);
        }
    }

    // 设置目的地
    public virtual void SetDest(Vector3 pos)
    {
        // Only the goal position changes; nothing is moved here.
        m_GPos = pos;
    }

    // 更新位置
    public void UpdatePos(Vector3 pos)
    {
        
    }

    // 设置名字
    public virtual void SetName(string Name)
    {
        m_Name = Name;
    }

    // 设置类型
    public virtual void SetType(int Type)
    {
        // The int is cast without a range check. The type drives IsEffect and the type tests in
        // the action states.
        m_Type = (OBJ_TYPE)Type;
    }

    public virtual void Logic()
    {
    }

    public virtual bool CanAttack()
    { 
        // Base objects can attack and can be attacked.
        return true;
    }

    public virtual bool CanBeAttacked()
    {
        return true;
    }

    // 检查当前位置是否合法, 不是当前人物则随便一个值
    public virtual int CheckPos()
    {
        // The base version always returns 0.
        return 0;
    }

    //=======================================================================

    // 进入战立
    public virtual void DoZhanLi()
    {
    }
    // 战立
    public virtual void OnZhanLi()
    {
    }

    // 进入修仙
    public virtual void DoXiuXian()
    {
    }
    // 修仙
    public virtual void OnXiuXian()
    {
    }

    // 进入跪拜
    public virtual void DoGuiBai()
    {
    }
    // 跪拜
    public virtual void OnGuiBai()
    {
    }

    // 进入跳跃1
    public virtual void DoTiaoYue1()
    {
    }
    // 跳跃1
    public virtual void OnTiaoYue1()
    {
    }

    // 进入跳跃2
    public virtual void DoTiaoYue2()
    {
    }
    // 跳跃2
    public virtual void OnTiaoYue2()
    {
    }

    // 进入跳跃3
    public virtual void DoTiaoYue3()
    {
    }
    // 跳跃3
    public virtual void OnTiaoYue3()
    {
    }

    // 进入采集
    public virtual void DoCaiJi()
    {
    }
    // 采集
    public virtual void OnCaiJi()
    {
    }

    // 进入招兵
    public virtual void DoZhaoBing()
    {
    }
    // 招兵
    public virtual void OnZhaoBing()
    {
    }

    // 进入行礼
    public virtual void DoXingLi()
    {
    }
    // 行礼
    public virtual void OnXingLi()
    {
    }

    // 进入挑衅
    public virtual void DoTiaoXin()
    {
    }
    // 挑衅
    public virtual void OnTiaoXin()
    {
    }

    // 进入打坐1
    public virtual void DoDaZuo1()
    {
    }
    // 打坐1
    public virtual void OnDaZuo1()
    {
    }

    // 进入打坐2
    public virtual void DoDaZuo2()
    {
    }
    // 打坐2
    public virtual void OnDaZuo2()
    {
    }

    // 进入打坐3
    public virtual void DoDaZuo3()
    {
    }
    // 打坐3
    public virtual void OnDaZuo3()
    {
    }

    // 进入跑步
    public virtual void DoPaoBu()
    {
    }
    // 跑步
    public virtual void OnPaoBu()
    {
    }

    //飞行
    public virtual void DoFeiXing()
    {
    }

    /// <summary>
    /// ActionState_PaoBu calls DoFeiXing and OnFeiXing in place of the PaoBu pair when the object
    /// is ME or OTHER and its wing ID is above 0.
    /// </summary>
    public virtual void OnFeiXing()
    {
    }

    // 骑乘
    public virtual void OnRide()
    {
    }

    // 进入静界
    public virtual void DoJingJie()
    {
    }
    // 静界
    public virtual void OnJingJie()
    {
    }

    // 进入受击
    public virtual void DoShouJi()
    {
    }
    // 受击
    public virtual void OnShouJi()
    {
    }

    // 进入攻击1
    public virtual void DoGongJi1()
    {
    }
    // 攻击1
    public virtual void OnGongJi1()
    {
    }

    // 进入攻击2
    public virtual void DoGongJi2()
    {
    }
    // 攻击2
    public virtual void OnGongJi2()
    {
    }

    // 进入攻击3
    public virtual void DoGongJi3()
    {
    }
    // 攻击3
    public virtual void OnGongJi3()
    {
    }

    // 进入祭刀
    public virtual void DoJiDao()
    {
    }
    // 祭刀
    public virtual void OnJiDao()
    {
    }

    // 进入施法
    public virtual void DoShiFa()
    {
    }
    // 施法
    public virtual void OnShiFa()
    {
    }

    // 进入击晕
    public virtual void DoJiYun()
    {
    }
    // 击晕
    public virtual void OnJiYun()
    {
    }

    // 进入死亡
    public virtual void DoSiWang()
    {
    }
    // 死亡
    public virtual void OnSiWang()
    {

    }

    //原地复活
    public virtual void OnRelive(float x,float y)
    {
    }

    // 进入走路（怪物巡逻）
    public virtual void DoZouLu()
    {
    }
    // 走路
    public virtual void OnZouLu()
    {
    }

    /////////////////////////////////////////////////////////////////////
    //技能动作//
    public virtual void DoJueYingZhan()
    {
    }
    
    /// <summary>
    /// An empty Do and On pair in the same form as the state hooks above. A subclass overrides both
    /// for the skill to do anything.
    /// </summary>
    public virtual void OnJueYingZhan()
    {
    }

    public virtual void DoHuanMieSha()
    {
    }

    public virtual void OnHuanMieSha()
    {
    }
    
    public virtual void DoJianQiZongHeng()
    {
    }
    
    public virtual void OnJianQiZongHeng()
    {
    }
    
    public virtual void DoShiPoTianJing()
    {
    }
    
    public virtual void OnShiPoTianJing()
    {
    }
    
    public virtual void DoFengYingJianLan()
    {
    }
    
    public virtual void OnFengYingJianLan()
    {
    }
    
    public virtual void DoSanLianJi()
    {
    }
    
    public virtual void OnSanLianJi()
    {
    }
    
    public virtual void DoCangLeiPo()
    {
    }
    
    public virtual void OnCangLeiPo()
    {
    }
    
    public virtual void DoSanWeiZhenHuo()
    {
    }
    
    public virtual void OnSanWeiZhenHuo()
    {
    }
    
    public virtual void DoYuJianShu()
    {
    }
    
    public virtual void OnYuJianShu()
    {
    }
    
    public virtual void DoJiuTianLeiDong()
    {
    }
    
    public virtual void OnJiuTianLeiDong()
    {
    }
    
    public virtual void DoXuanHuJiShi()
    {
    }
    
    public virtual void OnXuanHuJiShi()
    {
    }
    
    public virtual void DoDianYao()
    {
    }
    
    public virtual void OnDianYao()
    {
    }
    
    public virtual void DoYanBoJingYing()
    {
    }
    
    public virtual void OnYanBoJingYing()
    {
    }
    
    public virtual void DoZhouTianNiXing()
    {
    }
    
    public virtual void OnZhouTianNiXing()
    {
    }
    
    public virtual void DoZhuFaGuiYuan()
    {
    }
    
    public virtual void OnZhuFaGuiYuan()
    {
    }
    
    public virtual void DoTianRenHeYi()
    {
    }
    
    public virtual void OnTianRenHeYi()
    {
    }
    /////////////////////////////////////////////////////////////////////

    // 对话
    public virtual void DoTalk()
    {
    }

    // 对话
    public virtual void OnTalk()
    {
    }

    // 离开对话
    public virtual void LeaveTalk()
    {
    }

    // 普通连击
    public virtual void DoCombo1()
    {
    }
    /// <summary>
    /// Each combo step has a main pair and a Post pair of hooks, and all of them are empty here.
    /// </summary>
    public virtual void OnCombo1()
    {
    }
    public virtual void DoCombo1Post()
    {
    }
    public virtual void OnCombo1Post()
    {
    }

    public virtual void DoCombo2()
    {
    }
    public virtual void OnCombo2()
    {

    }
    public virtual void DoCombo2Post()
    {
    }
    public virtual void OnCombo2Post()
    {

    }

    public virtual void DoCombo3()
    {
    }
    public virtual void OnCombo3()
    {
    }
    public virtual void DoCombo3Post()
    {
    }
    public virtual void OnCombo3Post()
    {

    }

    /// <summary>
    /// More empty skill hooks, with a Do and an On for each.
    /// </summary>
    public virtual void DoJinGangBuHuai()
    {
    }
    public virtual void OnJinGangBuHuai()
    {
    }

    public virtual void DoHuanMieLuanWu()
    {
    }
    public virtual void OnHuanMieLuanWu()
    {
    }

    public virtual void DoWuXiangMieSha()
    {
    }
    public virtual void OnWuXiangMieSha()
    {
    }

    public virtual void DoTianDiBengHuai()
    {
    }
    public virtual void OnTianDiBengHuai()
    {
    }

    public virtual void DoShenHunJuJi()
    {
    }
    public virtual void OnShenHunJuJi()
    {
    }

    public virtual void DoZhuFaWuWo()
    {
    }
    public virtual void OnZhuFaWuWo()
    {
    }

    public virtual void DoZhuXingWuChang()
    {
    }
    public virtual void OnZhuXingWuChang()
    {
    }

    public virtual void DoJiuSiYiSheng()
    {
    }
    public virtual void OnJiuSiYiSheng()
    {
    }

    public virtual void DoYiLianTuoSheng()
    {
    }
    public virtual void OnYiLianTuoSheng()
    {
    }

    public virtual void DoHanTianDongDi()
    {
    }
    public virtual void OnHanTianDongDi()
    {
    }

    public virtual void DoXuanFengYingZhan()
    {
    }
    public virtual void OnXuanFengYingZhan()
    {
    }

    public virtual void DoHaiNaTianDi()
    {
    }
    public virtual void OnHaiNaTianDi()
    {
    }

    public virtual void DoNiePanZhiQu()
    {
    }
    public virtual void OnNiePanZhiQu()
    {
    }

    public virtual void DoHuiChun()
    {
    }
    public virtual void OnHuiChun()
    {
    }

    public virtual void DoYaoQianShu()
    {
    }

    public virtual void OnYaoQianShu()
    {
    }

    /// <summary>
    /// Empty in the base class.
    /// </summary>
    public virtual void Walk()
    {
    }

    public static Vector3 GetVelocity(Vector3 NpcPos, Vector3 TargetPos, float Speed)
    {
        Vector3 dir = new Vector3(0, 0, 0);
        return dir;
    }

    public bool IsDead()
    {
        // Returns m_IsDead, which Init sets to false; the base class never sets it to true.
        return m_IsDead;
    }

    public virtual bool AddBuff(int id,int TimeSpan)
    {
        // The base buff methods report success without touching m_BuffDataList.
        return true;
    }

    public virtual bool DelBuf()
    {
        return true;
    }

    public virtual bool DelBuf(int id)
    {
        return true;
    }

    public virtual void BeginCaiji(int i)
    {

    }

    public virtual void OnCommanded()
    {

    }

    public void SetSendMove(bool isSend)
    {
        // Setters for the flags that the action states raise on entry and clear on leaving.
        m_bSendMove = isSend;
    }

    public void SetSkillMove(bool isSkill)
    {
        m_bSkillMove = isSkill;
    }

    public void SetAttacking(bool isAttacking)
    {
        m_bAttacking = isAttacking;
    }

    public virtual bool IsModelVisible()
    {
        // Base objects always report their model as visible.
        return true;
    }
}

///////////////////////////////////////////////////////////////////////////////
//
///////////////////////////////////////////////////////////////////////////////

public class ObjActionState : StateBase
{
    /// <summary>
    /// Assigned by each state's constructor. Every hook call goes through it without a null check.
    /// </summary>
    public MyObj m_Obj = null;
}

public class ActionState_ZhanLi : ObjActionState
{
    public ActionState_ZhanLi(MyObj Obj)
    {
        // The OBJ_ACTION value for this state, stored as an int, the same form Init passes to
        // ChangeState.
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_ZHAN_LI;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        // Soldiers get the JingJie hook. Monsters get it for NPC types 1, 4 and 5, get the ZhanLi
        // hook for type 2, and get no hook for any other type. Every other object type gets
        // DoZhanLi. Example: a monster with NPC type 3 enters this state without any hook call.
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
            //窗口特用
            m_Obj.DoJingJie();
        }
        else if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
        {
            if (m_Obj.GetNPCType() == 1 ||
                m_Obj.GetNPCType() == 5 ||
                m_Obj.GetNPCType() == 4)
            {
                m_Obj.DoJingJie();
            }
            else if (m_Obj.GetNPCType() == 2)
            {
                m_Obj.DoZhanLi();
            }
        }
        else
        {
            m_Obj.DoZhanLi();
        }
    }

    public override void LeaveState()
    {        
    }

    /// <summary>
    /// There is no per-tick hook, so OnZhanLi is never called from this state.
    /// </summary>
    public override void Excute()
    {        
    }
}

public class ActionState_XiuXian : ObjActionState
{
    public ActionState_XiuXian(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_XIU_XIAN;
        m_Obj = Obj;
    }
    /// <summary>
    /// The plain pattern most states below follow: EnterState calls the Do hook, Excute calls the
    /// On hook, and LeaveState is not overridden.
    /// </summary>
    public override void EnterState()
    {
        m_Obj.DoXiuXian();
    }

    public override void Excute()
    {
        m_Obj.OnXiuXian();
    }

}

public class ActionState_GuiBai : ObjActionState
{
    public ActionState_GuiBai(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_GUIBAI;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoGuiBai();
    }

    public override void Excute()
    {
        m_Obj.OnGuiBai();
    }

}

public class ActionState_TiaoYue1 : ObjActionState
{
    public ActionState_TiaoYue1(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_TIAO_YUE_1;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoTiaoYue1();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue1();
    }

}

public class ActionState_TiaoYue2 : ObjActionState
{
    public ActionState_TiaoYue2(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_TIAO_YUE_2;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoTiaoYue2();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue2();
    }

}

public class ActionState_TiaoYue3 : ObjActionState
{
    public ActionState_TiaoYue3(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_TIAO_YUE_3;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoTiaoYue3();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue3();
    }

}

public class ActionState_CaiJi : ObjActionState
{
    public ActionState_CaiJi(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_CAI_JI;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoCaiJi();
    }

    public override void Excute()
    {
        m_Obj.OnCaiJi();
    }

    public override void LeaveState()
    {
        // Leaving gathering for any reason clears the current action and interrupts the gather
        // through CaijiManager.
        m_Obj.ClearAction();
        CaijiManager.Get().InterruptCaiji();
    }
}

public class ActionState_ZhaoBing : ObjActionState
{
    public ActionState_ZhaoBing(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_ZHAO_BING;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoZhaoBing();
        // m_bSkillMove stays true for the whole state and is cleared in LeaveState along with the
        // current action.
        m_Obj.SetSkillMove(true);

    }

    public override void Excute()
    {
        m_Obj.OnZhaoBing();
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        m_Obj.SetSkillMove(false);
    }
}

public class ActionState_XingLi : ObjActionState
{
    public ActionState_XingLi(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_XING_LI;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoXingLi();
    }

    public override void Excute()
    {
        m_Obj.OnXingLi();
    }

}

public class ActionState_TiaoXin : ObjActionState
{
    public ActionState_TiaoXin(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_TIAO_XIN;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoTiaoXin();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoXin();
    }

}

public class ActionState_DaZuo1 : ObjActionState
{
    public ActionState_DaZuo1(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_DA_ZUO_1;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoDaZuo1();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo1();
    }

}

public class ActionState_DaZuo2 : ObjActionState
{
    public ActionState_DaZuo2(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_DA_ZUO_2;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoDaZuo2();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo2();
    }

}

public class ActionState_DaZuo3 : ObjActionState
{
    public ActionState_DaZuo3(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_DA_ZUO_3;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        m_Obj.DoDaZuo3();
    }

    public override void Excute()
    {
        m_Obj.OnDaZuo3();
    }

}

public class ActionState_PaoBu : ObjActionState
{
    public ActionState_PaoBu(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_PAO_BU;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        // The flight hooks need type ME or OTHER and a wing ID above 0. The test is repeated on
        // each Excute, so a wing change during a run switches the per-tick hook but not the hook
        // already called on entry.
        if ((m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME || m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER) &&
            (m_Obj as ObjOther).GetWingID() > 0)     //有翅膀
        {
            m_Obj.DoFeiXing();
        }
        else
        {
            m_Obj.DoPaoBu();
        }
        // m_bSendMove is true only while running, and LeaveState clears it.
        m_Obj.SetSendMove(true);

    }

    public override void LeaveState()
    {
        m_Obj.SetSendMove(false);
    }

    public override void Excute()
    {
        if ((m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME || m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER) &&
            (m_Obj as ObjOther).GetWingID() > 0)     //有翅膀
        {
            m_Obj.OnFeiXing();
        }
        else
        {
            m_Obj.OnPaoBu();
        }
    }
}

public class ActionState_Ride : ObjActionState
{
    public ActionState_Ride(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_RIDE;
        m_Obj = Obj;
    }
    public override void EnterState()
    {
        // No Do hook runs on entry. Riding only raises m_bSendMove and calls OnRide each tick.
        m_Obj.SetSendMove(true);
    }

    public override void LeaveState()
    {
        m_Obj.SetSendMove(false);
    }

    public override void Excute()
    {
        m_Obj.OnRide();
    }
}

//静界，接在一个动作后边，自动切换
public class ActionState_JingJie : ObjActionState
{
    float m_StateCheckTime = 3.0f;  //最多维持静界状态3s
    float m_StateStartTime;

    public ActionState_JingJie(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_JING_JIE;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJingJie();
        // realtimeSinceStartup keeps counting while Time.timeScale is 0, so the limit runs in real
        // seconds.
        m_StateStartTime = Time.realtimeSinceStartup;
    }

    public override void Excute()
    {
        m_Obj.OnJingJie();
        float time = Time.realtimeSinceStartup - m_StateStartTime;
        // Example: with entry at 10.0 s, an Excute at 13.2 s sees 3.2 > 3.0 and creates a ZhanLi
        // command. Every later Excute in this state creates another one until the state changes.
        if (time > m_StateCheckTime)
        {            
            new ObjActionCommond_ZhanLi(m_Obj);
        }
    }

}

public class ActionState_ShouJi : ObjActionState
{
    public ActionState_ShouJi(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_SHOU_JI;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        //取消动作
        m_Obj.ClearAction();

        // ClearAction runs first, so the interrupted action is already reset when the hit hook
        // starts.
        m_Obj.DoShouJi();
       
    }

    public override void Excute()
    {
        m_Obj.OnShouJi();
    }

}

public class ActionState_GongJi1 : ObjActionState
{
    TrailRenderer m_Trail;

    public ActionState_GongJi1(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_GONG_JI_1;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi1();
        // m_bAttacking is true for the length of the attack state; GongJi2 and GongJi3 do the
        // same.
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        
        // A trail, if one is set, is disabled and released before the flag is cleared.
        if (m_Trail != null)
        {
            m_Trail.enabled = false;
            m_Trail = null;
        }
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnGongJi1();
    }
}

public class ActionState_GongJi2 : ObjActionState
{
    public ActionState_GongJi2(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_GONG_JI_2;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi2();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnGongJi2();
    }
}

public class ActionState_GongJi3 : ObjActionState
{
    public ActionState_GongJi3(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_GONG_JI_3;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi3();
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnGongJi3();
    }
}

public class ActionState_JiDao : ObjActionState
{
    public ActionState_JiDao(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_JI_DAO;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoJiDao();

    }

    public override void LeaveState()
    {
        // The current action is reset when the state is left; ShiFa does the same.
        m_Obj.ClearAction();
    }

    public override void Excute()
    {
        m_Obj.OnJiDao();
    }
}

public class ActionState_ShiFa : ObjActionState
{
    public ActionState_ShiFa(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_SHI_FA;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoShiFa();
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
    }

    public override void Excute()
    {
        m_Obj.OnShiFa();
    }
}

public class ActionState_JiYun : ObjActionState
{
    public ActionState_JiYun(MyObj Obj)
    {
        m_StateType = (int)OBJ_ACTION.OBJ_STATE_JI_YUN;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        // For the ME object, input is locked through the static GameInput.m_sbInputLock while
        // stunned and unlocked in LeaveState.
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameInput.m_sbInputLock = true;
        }
        m_Obj.DoJiYun();
        m_Obj.SetSkillMove(true);
    }

    public override void LeaveState()
    {
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameInput.m_sbInputLock = false;
        }
        m_Obj.ClearAction();
        // Leaving also resets the current action and clears the m_bSkillMove flag set on entry.
        m_Obj.SetSkillMove(false);
    }

    public override void Excute()
    {
        m_Obj.OnJiYun();
    }
}
