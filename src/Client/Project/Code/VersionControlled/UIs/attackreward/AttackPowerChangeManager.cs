/*
 * Tracks the combined team power and each role's attack, defense, hp and roar. Any rise is
 * recorded as an UpgradeData in m_Data.m_attackUpList. AttackPowerChange seeds a baseline on its
 * first call, or adds a TOTAL entry for a power rise. UpdateMeData and UpdateGeneralData feed
 * per-role stats into UpdateRoleData, which compares them with stored snapshots. Update shows the
 * board while increases are listed, calls NewNotice on a timer and fades the board after a pause.
 * Nothing is recorded until m_Data.beginCalculate is true, and UpdateTeamData must have run before
 * a zero-level general is moved into the snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 升级类型
/// </summary>
public enum UpgradeType
{
    LEVEL=0,//等级
    PETLEVEL,//驹官等级
    ATTACK,//攻击力
    DEFENSE,//防御力
    HP,//体力
    ROAR,//怒气
    TOTAL,//总战斗力
}

/// <summary>
/// 战斗力变化管理
/// </summary>
public class AttackPowerChangeManager : UIBase
{
    public AttackPowerChangeBoard m_Board;
    public AttackPowerChangeData m_Data;

    static AttackPowerChangeManager m_Manager;

    public static AttackPowerChangeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AttackPowerChangeManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AttackPowerChangeManager";
        m_SrcName = "AttackPowerChangeBoard";
        m_Data = new AttackPowerChangeData();
        m_TablePointsLv = TableManager.Get().GetTableFrom("pointstolevel");
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Board.InitClose();
            }
        }
    }

    /// <summary>
    /// f counts seconds since the last notice; interval is the notice delay, and the value 1.3 also
    /// marks that the fade has already happened.
    /// </summary>
    private float f;
    private float interval = 2f;
    private ETimer etimer = new ETimer();
	
	Table m_TablePointsLv;
	double HpEffect;
	double AttEffect;
	double DefEffect;
	double RageEffect;
	public List<int> infoList = new List<int>();


    /// <summary>
    /// While increases are listed, the first notice waits the current interval, and later ones come
    /// 0.3 s apart. After 2.2 s without a notice the board fades once and interval becomes 1.3.
    /// That 1.3 both blocks a repeat fade and sets the first delay of the next burst.
    /// </summary>
    public override void Update()
    {
        if (m_Data.m_attackUpList.Count > 0)//有合力变化
        {
            if (m_Board == null)
            {
                Show(true);
                etimer.Start();
            }
            else
            { 
                m_Board.FadeOut(false);
                etimer.Start();
                if (!m_isOpen)
                {
                    Show(true);
                    f = 0;
                }
                if (etimer.TimePass(interval))
                {
                    etimer.Reset();
                    m_Board.NewNotice();
                    f = 0;
                    interval = 0.3f;
                }
            }
        }
        f += Time.deltaTime;
        if ((f >= 2.2f) && m_isOpen && interval != 1.3f)
        {
            if (m_Board != null)
            {
                m_Board.FadeOut(true);
            }
            etimer.Stop();
            interval = 1.3f;
        }
    }

    /// <summary>
    /// 战斗力的变化
    /// </summary>
    public void AttackPowerChange()
    {
        if (m_Data.beginCalculate)
        {
            // A stored power of 0 means no baseline yet. The first call only records the power and
            // snapshots the roles, and reports nothing.
            if (m_Data.AttackPower == 0)//第一次
            {
                m_Data.AttackPower = GeneralBroad.GetTeamPower();
                AddAllRoleData();
            }
            else
            {
                int a = GeneralBroad.GetTeamPower();
                // Only rises are reported: going from 1000 to 1200 adds TOTAL 200. A drop just
                // lowers the baseline.
                if (m_Data.AttackPower < a)//合力有增加
                {
                    m_Data.m_attackUpList.Add(new UpgradeData(UpgradeType.TOTAL, (a - m_Data.AttackPower)));
                }
                m_Data.AttackPower = a;
            }
        }
    }

    //导入所有数据
    private void AddAllRoleData()
    {
        // Clears the snapshots before re-adding the player under key -1, so the Add in
        // UpdateRoleData does not meet an existing key. General ids go to m_prof0List, not into
        // snapshots.
        m_Data.m_collectionList.Clear();
        UpdateMeData(true);//我
        foreach (int tempId in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Keys)
        {
            UpdateGeneralData(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[tempId],true);
        }
    }

    /// <summary>
    /// 更新我数值
    /// </summary>
    public void UpdateMeData(bool frominit=false)
    {
        DataRole m_mydata = GameMain.m_sGameMain.m_Me.m_PlayerData;
        UpdateRoleData(-1, m_mydata.m_PhyAttack, m_mydata.m_PhyDefense, m_mydata.m_MaxHp, m_mydata.m_Roar,frominit);
    }

    /// <summary>
    /// 更新武将数值
    /// </summary>
    /// <param name="dg"></param>
    public void UpdateGeneralData(DataGeneral dg,bool frominit = false)
    {
        // Only generals in infoList or with m_byIsArrange equal to 1 are tracked; others are
        // ignored.
        if (infoList.Contains(dg.m_iGeneralId) || dg.m_byIsArrange ==1)//武将在列表中,或者是布阵的  点击武将合并武将时武将显示不正常
        {
            UpdateRoleData(dg.m_iGeneralId, dg.m_iAttack, dg.m_iDefense, dg.m_iMaxHp, dg.m_iRoar,frominit);
        }
    }

    //更新角色数据
    private void UpdateRoleData(int id, int attack, int defense, int hp, int roar,bool frominit=false)
    {
        // Id -1 stands for the player; any other id is a general id.
        if (!m_Data.beginCalculate)
        {
            return;
        }
        if (frominit)//初始化 培养0的队伍成员
        {
            if (id != -1 && (!m_Data.m_prof0List.Contains(id)))
            {
                m_Data.m_prof0List.Add(id);
            }
            else if (id == -1)
            {
                m_Data.m_collectionList.Add(-1,new Attribute(attack, defense, hp, roar));
            }
            return;
        }
        // A general seen for the first time is only put in m_prof0List. The player, seen for the
        // first time, gets a snapshot and no increase is reported.
        if ((!m_Data.m_collectionList.ContainsKey(id)) && (!m_Data.m_prof0List.Contains(id)))
        {
            if (id != -1)
            {
                m_Data.m_prof0List.Add(id);//把0级武将添加到队列里
            }
            else
            {
                m_Data.m_collectionList.Add(id, new Attribute(attack, defense, hp, roar));
            }
        }
        else if (m_Data.m_collectionList.ContainsKey(id)||id==-1)//武将在收集列表中 或是自己
        {
            // Each stat that rose adds its own entry. Stored attack 100 and new attack 130 add
            // ATTACK 30, and the snapshot is then overwritten with all four new values.
            if (m_Data.m_collectionList[id].attack < attack)
            {
                m_Data.m_attackUpList.Add(new UpgradeData(UpgradeType.ATTACK, (attack - m_Data.m_collectionList[id].attack)));
            }
            if (m_Data.m_collectionList[id].defense < defense)
            {
                m_Data.m_attackUpList.Add(new UpgradeData(UpgradeType.DEFENSE, (defense - m_Data.m_collectionList[id].defense)));
            }
            if (m_Data.m_collectionList[id].hp < hp)
            {
                m_Data.m_attackUpList.Add(new UpgradeData(UpgradeType.HP, (hp - m_Data.m_collectionList[id].hp)));
            }
            if (m_Data.m_collectionList[id].roar < roar)
            {
                m_Data.m_attackUpList.Add(new UpgradeData(UpgradeType.ROAR, (roar - m_Data.m_collectionList[id].roar)));
            }
            m_Data.m_collectionList[id].attack = attack;
            m_Data.m_collectionList[id].defense = defense;
            m_Data.m_collectionList[id].hp = hp;
            m_Data.m_collectionList[id].roar = roar;
        }
        else//已升级的0级武将
        {
            // A general in m_prof0List gets its first snapshot here, with each stat scaled by the
            // multipliers from UpdateTeamData. With an effect of 0.2 the multiplier is 1.2, so
            // attack 100 is stored as 120. If UpdateTeamData never ran, the multipliers are 0 and
            // the stored stats are 0.
            m_Data.m_prof0List.Remove(id);
            m_Data.m_collectionList.Add(id, new Attribute((int)(attack * AttEffect), (int)(defense * DefEffect), (int)(hp * HpEffect), (int)(roar * RageEffect)));
        }
    }
	
	/// <summary>
	/// Each multiplier is 1 plus the "effect" column of pointstolevel, read from the row named by
	/// one entry of m_PointListLv. Entries 0 to 3 give hp, attack, defense and rage, in that order.
	/// </summary>
	public void UpdateTeamData()
	{
		HpEffect = 1.0 + Convert.ToDouble(m_TablePointsLv.GetIniData(GeneralManager.Get().m_PointListLv[0].ToString(), "effect"));
		AttEffect = 1.0 + Convert.ToDouble(m_TablePointsLv.GetIniData(GeneralManager.Get().m_PointListLv[1].ToString(), "effect"));
		DefEffect = 1.0 + Convert.ToDouble(m_TablePointsLv.GetIniData(GeneralManager.Get().m_PointListLv[2].ToString(), "effect"));
		RageEffect = 1.0 + Convert.ToDouble(m_TablePointsLv.GetIniData(GeneralManager.Get().m_PointListLv[3].ToString(), "effect"));
	}
}
