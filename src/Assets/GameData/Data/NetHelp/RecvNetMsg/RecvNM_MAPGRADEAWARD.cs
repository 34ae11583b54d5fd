/*
 * Handles the map-grade reward message. UnFomatMsg reads the monster id, grade, money, experience,
 * current restart count and cost, then five fixed partner-level records and four random reward
 * records. Execute leaves auto-battle, idles the local player if one exists, and copies every
 * decoded value into the RewardManager singleton. It then sets the manager's wait flag and calls
 * ShieldOtherOp(true). The two ArrayList fields are handed over by reference, so RewardManager
 * holds the same list objects this message appended to.
 */
using UnityEngine;
using System.Collections;
using System;

// 历练奖励消息
public class RecvNM_MAPGRADEAWARD : NetMsg
{
    private byte awardGrade;
    private byte gdcount;
    private byte tjcount;
    private System.Collections.ArrayList suijijiangl = new System.Collections.ArrayList();
    private System.Collections.ArrayList gudingjiangli = new System.Collections.ArrayList();



    private long m_MonsterId;

    private int money;
    private int exp;

    private int m_CurCount;
    /// <summary>
    /// Nothing in this class reads m_SumCount from the wire, so SetRestartData always receives 5 as
    /// the total.
    /// </summary>
    private int m_SumCount=5;
    private int m_CostMoney;

    // 构造函数
    public RecvNM_MAPGRADEAWARD()
    {
        m_ID = 794;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_MAPGRADEAWARD();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // GuajiManager is called unconditionally, but the local player may be null here, which is
        // why the idle call is guarded.
        GuajiManager.Get().ExitGuaji();
        if (GameMain.m_sGameMain.m_Me != null)
        {
            GameMain.m_sGameMain.m_Me.StopToIdle();
        }


        RewardManager.Get().m_ZhongHeChengJi = awardGrade;
        RewardManager.Get().money = money;
        RewardManager.Get().exp = exp;

        RewardManager.Get().gudingjiangli = gudingjiangli;
        RewardManager.Get().suijijiangl = suijijiangl;
        RewardManager.Get().SetMonster(m_MonsterId);


        RewardManager.Get().SetRestartData(m_CurCount,m_SumCount,m_CostMoney);

        RewardManager.Get().m_IsWait = true;
        RewardManager.Get().ShieldOtherOp(true);

    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();
        m_MonsterId = NetMsg.UnFormatInt64();
        this.awardGrade = NetMsg.UnFormatByte();
        this.money = NetMsg.UnFormatInt();
        this.exp = NetMsg.UnFormatInt();


        // The current count arrives as a single byte and is widened to int, so it ranges from 0 to
        // 255.
        m_CurCount = NetMsg.UnFormatByte();

        m_CostMoney = NetMsg.UnFormatInt();


        // Exactly five partner records are read, each made of three ints: partner id, old level
        // and new level.
        for (int i = 0; i < 5; i++)
        {
            GuDingJiangLi mJiangII = new GuDingJiangLi();
            mJiangII.partnerId = NetMsg.UnFormatInt();//伙伴Id
            mJiangII.oldLevel = NetMsg.UnFormatInt();//旧等级
            mJiangII.newLevel = NetMsg.UnFormatInt();//新等级
            gudingjiangli.Add(mJiangII);
        }

        // Exactly four reward records follow, each a type byte, an id that may be 0, and a count.
        for (int i = 0; i < 4; i++)
        {
            jiangli mJiangII = new jiangli();
            mJiangII.type = NetMsg.UnFormatByte();//type
            mJiangII.id = NetMsg.UnFormatInt();//道具id或者伙伴id或 0
            mJiangII.count = NetMsg.UnFormatInt();//奖励数量
            suijijiangl.Add(mJiangII);
        }
        EndUnFormat();
    }
}
