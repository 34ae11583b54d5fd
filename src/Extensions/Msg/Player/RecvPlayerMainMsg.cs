/*
 * Fills the local player's DataRole with the payload fields and decodes the spawn position, the
 * facing and a ride ownership mask. It then brings the player object up: not dead, strength
 * action, title UI, spawn point and direction, then the m_bDataInited flag, then main UI updates.
 * The level cap is read from globalconf after parsing.
 */
using System;
using UnityEngine;


public class RecvPlayerMainMsg : NetMsg
{
    public Vector3 m_BPos;
    public float m_CurrentDir;
    #region 构造函数
    public RecvPlayerMainMsg()
    {
        m_ID = 19;
        m_MsgLen = 0;
        m_Secret = 321;
    }
    /// <summary>
    /// Produces no outgoing bytes.
    /// </summary>
    public override byte[] FomatMsg()
    {
        return null;
    }
    public override NetMsg Clone()
    {
        return new RecvPlayerMainMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        DataRole data = GameMain.m_sGameMain.m_Me.m_PlayerData;
        data.m_AcctId = UnFormatInt();
        data.m_GUID = UnFormatInt64();
        data.m_Name = UnFormatString();
        data.m_HeadImgID = UnFormatInt();
        data.m_Class = UnFormatByte();
        data.m_Gender = UnFormatByte();
        data.m_Level = UnFormatShort();
        data.m_CurExp = UnFormatInt();
        data.m_NeedExp = UnFormatInt();
        data.m_Gold = UnFormatInt();
        data.m_MallMoney = UnFormatInt();
        data.m_CurHp = UnFormatInt();
        data.m_MaxHp = UnFormatInt();
        data.m_HpRec = UnFormatInt();
        data.m_PhyAttack = UnFormatInt();
        data.m_PhyDefense = UnFormatInt();
        data.m_CurAnger = UnFormatInt();
        data.m_MaxAnger = UnFormatInt();
        data.m_Roar = UnFormatInt();
        data.m_TrainHP = UnFormatInt();
        data.m_TrainAttack = UnFormatInt();
        data.m_TrainDefense = UnFormatInt();
        data.m_TrainRoar = UnFormatInt();
        float halfSceneWidth=0.5f*GameMain.m_sGameMain.m_SceneSize.x;
        float halfSceneHeight=0.5f*GameMain.m_sGameMain.m_SceneSize.z;
        // Coordinates arrive in 1/1024 units and are shifted so the scene centre becomes zero on x
        // and z. Example: a raw x of 51200 with scene width 100 gives 50 - 50 = 0. Height y is
        // only scaled.
        m_BPos.x = UnFormatInt()/1024f - halfSceneWidth;
        m_BPos.z = UnFormatInt()/1024f- halfSceneHeight;
        m_BPos.y = UnFormatInt()/1024f;
        m_CurrentDir = UnFormatFloat();
        data.m_mapId = UnFormatInt();
        data.m_IsBanned = UnFormatByte();
        data.m_BannedReason = UnFormatString();
        data.m_OnlineTime = UnFormatInt64();
        data.m_LatestOnline = UnFormatInt64();
        data.m_State = UnFormatInt();
        data.m_fastadd = UnFormatShort();
        // Seven title ints are appended to m_TitleSys; the list is not cleared here.
        for (int i = 0; i < 7; i++)
        {
            data.m_TitleSys.Add(UnFormatInt());
        }
        data.m_CurTitle = UnFormatInt();
        data.m_iBarracksId =UnFormatByte();       // 兵营号0..4
        data.m_VipLevel = UnFormatInt();               // 当前VIP等级
        data.m_BagItemCount = UnFormatByte();      // 包裹中物品数量
        data.m_CangkuItemCount = UnFormatByte();   // 仓库中的物品数量
        data.m_sLoginTime = UnFormatString();
        data.m_iJiFen = UnFormatInt();                // 当前积分
        data.m_iCurChongZhiMoney = UnFormatInt();   // 已经充值元宝数
        data.m_iVipFlag = UnFormatInt();              // 领取vip福利标识
        data.m_iTotalPayFlag = UnFormatInt();          // 领取累计充值标识
        // The ride mask is read at this point in the stream and decoded at once by setRide.
        setRide(UnFormatInt64());
        data.m_iCense = UnFormatInt();
        GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerFlag = UnFormatInt();//新手标记
        data.m_Rank = UnFormatByte();//军衔值

        data.m_iYuanQi = UnFormatInt();//元气值
        data.m_iPotentialPoint = UnFormatInt();//潜力值
        data.m_iBreakThroughLevel = UnFormatInt();//突破等级
        data.m_iBreakThroughPoint = UnFormatInt();//突破值
        data.m_iStrength = UnFormatInt();//战力
        data.m_openFaBao = UnFormatInt();//法宝系统开放
        data.m_iCurVim = UnFormatInt();
      
        EndUnFormat();
        //读取配置文件
        Table table = TableManager.Get().GetTableFrom("globalconf");
        // The level cap comes from MaxHeroLv/Value in globalconf; Convert.ToInt32 throws on a
        // non-numeric value.
        data.m_iFullLv = System.Convert.ToInt32(table.GetIniData("MaxHeroLv", "Value"));

        GameMain.m_sGameMain.m_Me.m_IsDead = false;

        new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
        GameUI.Get().OnInitChengHao();
        // Spawn point and facing are set before m_bDataInited turns true. The facing is passed as
        // the y component of the direction vector.
        GameMain.m_sGameMain.m_Me.SetBorn( GameMain.m_sGameMain.m_Me.GetHitPoint( m_BPos ) );
        GameMain.m_sGameMain.m_Me.SetDirection( new Vector3( 0f, m_CurrentDir, 0f ) );
        GameMain.m_sGameMain.m_Me.m_bDataInited = true;
        MainManager.Get().SetChongzhiSprite();
        GameMain.m_sGameMain.m_Me.m_Data.SetGoalLevel();
        MainManager.Get().OpenBut(false);
    }

    /// <summary>
    /// Decodes the low 32 bits of mark as sixteen 2-bit fields for ride numbers 1 to 16. A field of
    /// 1 adds RideData(n, false), 2 adds RideData(n, true) and 0 is skipped. A field of 3 adds
    /// nothing but still sets m_NeedUpdate. Example: mark 9 (binary 1001) adds RideData(1, false)
    /// and RideData(2, true).
    /// </summary>
    private void setRide(long mark)
    {
        for (int i = 0; i < 32; i+=2)
        {
            // The cast keeps the low 32 bits before masking, which covers every shift from 0 to 30
            // used here.
            int flag = (int)(mark >> i) & 3;
            int count = i / 2 + 1;
            if (flag == 0)
                continue;
            
            if ( flag == 1)
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Add( new RideData( count, false ) );
            }
            else if ( flag ==2)
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_RideList.Add( new RideData( count, true ) );
            }
            RideManager.Get().m_NeedUpdate = true;
        }
    }
    #endregion
}
