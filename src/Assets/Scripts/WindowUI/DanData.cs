/*
 * Data for the guard mode. Supply and MonsterWave are read-only records set only through their
 * constructors, and DanGuardData holds the run's stage, wave, life and supply state together with
 * lists of them. Clear returns the per-run counters, lives and lists to their starting values.
 */
using UnityEngine;
using System.Collections.Generic;
///补给数据类
public class Supply
{
    public Supply(byte si,byte ss)
    {
        supplyindex = si;
        supplystate = ss;
    }
    /// 补给投放位置
    private byte supplyindex;
    public byte SupplyIndex
    {
        get
        {
            return supplyindex;
        }
    }
    /// 投放状态
    private byte supplystate;
    public byte SupplyState
    {
        get
        {
            return supplystate;
        }
    }

}
public class MonsterWave
{
    private int monsterid;

    /// 虏夷个数
    private int monstercount;
    /// <summary>
    /// The boss flag defaults to false, so ordinary waves need only an id and a count.
    /// </summary>
    public MonsterWave(int mi, int mc, bool ib = false)
    {
        monsterid = mi;
        monstercount = mc;
        isboss = ib;
    }
    public int MonsterId
    {
        get
        {
            return monsterid;
        }
    }
    public int MonsterCount
    {
        get
        {
            return monstercount;
        }
    }
    private bool isboss;
    public bool IsBoss
    {
        get
        {
            return isboss;
        }
    }
}
///保卫战数据类
public class DanGuardData
{
    //关卡
    public int m_iCurrentStageNo = 0;
    //留补给
    public int m_iRemainSupplyPoint = 0;
    //补给次数
    public int m_iSupplyPoint = 0;
    public int m_iBossId = 0;
    public int m_iPrizeLevel = 0;

    public int activeLevel = 0;
    public int m_iCurrentWaveNO = 0;
    public int m_iTotalWaveCount = 0;

    public int m_iNextStageNo = 1;
    public int m_VipPassLevel;
    public int m_iDanMaxTimes = 3;

    public int m_danGuardPassStage = 0;
    public int m_danGuardPassStageCost = 0;
    public int m_danGuardBuffCost = 0;
    public int m_danGuardBuffID = 0;

    public int m_iDanHouseLife = 100;
    public int m_iRoleLife = 100;
    public int m_iRoleRage = 100;

    public List<Supply> m_supplyStateList = new List<Supply>();
    public List<MonsterWave> m_monsterWaveList = new List<MonsterWave>();
    /// <summary>
    /// Static, so one supply cap is shared by every instance and is not touched by Clear.
    /// </summary>
    public static int m_DanSupplyMax = 3;
    public enumDanGuardSweepState m_sweepState; 
    public bool bBuff;
    public int beginlevel;
    public int endlevel;
    public float remaintime;
    public int totaltime;

    //这个值用于记录  停留在 保卫战玩法时候 的 ui
    public List<UIBase> m_NeedShowUI = new List<UIBase>();


    /// <summary>
    /// Resets the next stage to 1 and the lives and rage to 100, but keeps the current stage,
    /// activeLevel, VIP level, sweep state, buff, pass costs and timing fields.
    /// </summary>
    public void Clear()
    {
        m_iNextStageNo = 1;
        m_iDanHouseLife = 100;
        m_iRoleLife = 100;
        m_iRoleRage = 100;

        m_iSupplyPoint = 0;
        m_iRemainSupplyPoint = 0;
        m_iBossId = 0;
        m_iPrizeLevel = 0;
        m_iCurrentWaveNO = 0;
        m_iTotalWaveCount = 0;

        m_supplyStateList.Clear();
        m_monsterWaveList.Clear();
        // Also empties the recorded UI list, so no screen kept for the guard mode survives Clear.
        this.m_NeedShowUI.Clear();
    }
}
