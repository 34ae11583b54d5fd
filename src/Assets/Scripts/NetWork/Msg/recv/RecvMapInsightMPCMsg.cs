using UnityEngine;

/// <summary>
/// Message 262 carries a full snapshot of another role in view. Decoding it also creates or
/// refreshes the matching ObjOther.
/// </summary>
public class RecvMapInsightMPCMsg : NetMsg
{
    public Vector3 m_CPos;
    public Vector3 m_GPos; //tar_pos目的地
    public float m_CurrentDir;

    public int m_RideIndex; // 坐骑的类型

    public RecvMapInsightMPCMsg() 
    {
        m_ID = 262;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    /// <summary>
    /// This message produces no bytes to send.
    /// </summary>
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone() 
    {
        return new RecvMapInsightMPCMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) 
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    
    //一个视野内其他角色的数据,uint64 guid + byte33 Name + uint32 HeadImageID + byte Class + byte Gender + uint16 Level + uint32 CurExp +
    //uint32 CurHp + uint32 MaxHp + uint32 HpRec + uint32 PhyAttack + uint32 PhyDefense + uint32 CurAnger + uint32 MaxAnger + uint32 Roar + 
    //uint32 TrainHP + uint32 TrainAttack + uint32 TrainDefense + uint32 ROar + uint32 Gold + uint32 MallMoney + 
    //int32 CurrentPosx + int32 CurrentPosy + int32 CurrentPosz + int32 dir + int32 TargetPosx + int32 Targetposy + int32 Targetposz + 
    //uint32 State | 模型的动作指示，是战斗还是什么。0x00:普通状态 0x01:攻击状态 0x02:防御状态 0x03:挨打 0x04:逃跑 0x05:追逐 0x06:攻击等待 |
    //uint32 VipLevel |vip等级| + int32 CurTitle |当前称号，没有称号的话值为0 |+uint16 barracks_id | 兵营ID | + int ride_index | 坐骑的ID | + byte powerRank | 势力Rank | + byte batiBuff |
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) 
    {
        //序列化
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            //包头
            this.UnFormatHead();

            DataRole data = new DataRole();
        
            data.m_GUID =NetMsg.UnFormatInt64();    //(guid)(4-11)
            data.m_Name = NetMsg.UnFormatString();  //(Name)(12-44)
            data.m_HeadImgID =NetMsg.UnFormatInt(); //(HeadImageID)(45-48)
            data.m_Class = NetMsg.UnFormatByte();   //(Class)(49)
            data.m_Gender = NetMsg.UnFormatByte();  //(Gender)(50)
            data.m_Level =NetMsg.UnFormatShort();   //(Level)(51-52)
            data.m_CurExp =NetMsg.UnFormatInt();    //(CurExp)(53-56)
        
            data.m_CurHp =NetMsg.UnFormatInt();     //(CurHp)(57-60)
            data.m_MaxHp =NetMsg.UnFormatInt();     //(MaxHp)(61-64)
            data.m_HpRec =NetMsg.UnFormatInt();     //(HpRec)(65-68)
            data.m_PhyAttack =NetMsg.UnFormatInt(); //(PhyAttack)(69-72)
            data.m_PhyDefense =NetMsg.UnFormatInt();//(PhyDefense)(73-76)
            data.m_CurAnger =NetMsg.UnFormatInt();  //(CurAnger)(77-80)
            data.m_MaxAnger =NetMsg.UnFormatInt();  //(MaxAnger)(81-84)
            data.m_Roar =NetMsg.UnFormatInt();      //(Roar)(85-88)
            data.m_TrainHP =NetMsg.UnFormatInt();   //(TrainHP)(89-92)
            data.m_TrainAttack =NetMsg.UnFormatInt(); //(TrainAttack)(93-96)
            data.m_TrainDefense =NetMsg.UnFormatInt();//(TrainDefense)(97-100)
            data.m_TrainRoar =NetMsg.UnFormatInt(); //(TrainRoar)(101-104)
            data.m_Gold =NetMsg.UnFormatInt();      //(Gold)(105-108)
            data.m_MallMoney =NetMsg.UnFormatInt(); //(MallMoney)(109-112)
        
            //角色传过来的位置是加过半个场景大小的
            float hfSceneSizeX = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
            float hfSceneSizeZ = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;

            // Positions are fixed point with 1024 units per world unit, shifted by half the scene
            // size. With a scene 512 wide, a wire x of 262144 gives 256 - 256 = 0. Wire y maps to
            // world z. Wire z is the height, maps to world y and gets no offset.
            m_CPos.x = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeX; //(CurrentPosx)(113-116)
            m_CPos.z = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeZ; //(CurrentPosy)(117-120)
            m_CPos.y = (float)NetMsg.UnFormatInt() / 1024.0f;                //(CurrentPosz)(121-124)
            // dir is not scaled. SyncMpc uses it directly as the Y rotation.
            m_CurrentDir =NetMsg.UnFormatInt();                   //(dir)(125-128)
            m_GPos.x = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeX; //(TargetPosx)(129-132)
            m_GPos.z = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeZ; //(Targetposy)(133-136)
            m_GPos.y = (float)NetMsg.UnFormatInt() / 1024.0f;                //(Targetposz)(137-140)
            
            data.m_State =NetMsg.UnFormatInt();     //(State)(141-144)	
            data.m_VipLevel =NetMsg.UnFormatInt();  //(VIPlevel)(145-148)  //vip等级
            data.m_CurTitle =NetMsg.UnFormatInt();  //(CurTitle)(149-152) //当前称号，没有称号的话值为0
            data.m_iBarracksId =NetMsg.UnFormatShort();  //(BarracksID)(153-154)  //兵营的ID
            // The ride index is kept on the message, not on the DataRole.
            this.m_RideIndex = NetMsg.UnFormatInt();     // 坐骑的类型 (155-158)
            data.m_Rank =NetMsg.UnFormatByte();     // 势力Rank (159)
            data.m_isHaveBatiBuff =NetMsg.UnFormatByte();     // 是否有霸体Buff (160)
        NetMsg.EndUnFormat();
    
        // SyncMpc runs inside UnFomatMsg, so Execute has nothing left to do. Any other call to
        // UnFomatMsg also spawns or updates the role.
        SyncMpc(data);
    }
    
    /// <summary>
    /// There are three cases: a new role, an existing role without a model, and an existing role
    /// with a model.
    /// </summary>
    public void SyncMpc(DataRole data)
    {
        //寻找玩家
        ObjOther player = ObjManager.Get().GetObjByGUID(data.m_GUID) as ObjOther;
        if (player == null)		//没有找到
        {
            //创建玩家
            player = new ObjOther();

            player.SetBorn(m_CPos);
            player.SetDirection(new Vector3(0, m_CurrentDir, 0));

            // State 8 builds an ObjActionCommond_SiWang for the new role before its data is set
            // and Init runs.
            if (data.m_State == 8)
            {
                ObjActionCommond_SiWang deadeCommond = new ObjActionCommond_SiWang(player);
            }
            player.m_PlayerData = data;
            player.m_bDataInited = true;

            player.Init();    //初始化

            //创建角色名字
            player.CreateName();

            

            //炫装备
            player.UpdateEuip();
        }
        else//已经存在了 状态、杂物（旗子等）、角色信息、表现 同步
        {
            // A role without a drawn model gets its position, direction, data, name and equipment
            // reapplied, as a new one would, but Init is not called again.
            if (player.m_DrawObj == null || player.m_DrawObj.m_Model == null)
            {
                player.SetBorn(m_CPos);
                player.SetDirection(new Vector3(0, m_CurrentDir, 0));

                player.m_PlayerData = data;
                player.m_bDataInited = true;

                player.CreateName();
                player.UpdateEuip();  //炫装备
            }
            else
            {
                //保持同步数据依然生效
                player.m_PlayerData = data;

                //重新设置兵营颜色，兵营可能已经改变了
                if (player.m_BillBorad != null)
                {
                    Color NameColor = player.GetRankColor();
                    //刷新name
                    player.m_BillBorad.SetNameColor(NameColor);
				    player.m_BillBorad.name = player.GetBoardName();
                }
            }
        }

        
        // The data is pushed to ObjectManager only when this GUID equals ObjectManager's own GUID.
        if (data.m_GUID == ObjectManager.Get().GetObjGuid())
        {
            ObjectManager.Get().UpdateMpcData(player);
        }

        //跟新兵营内BOSS名字颜色
        BarracksManager.Get().SynOtherBarracksName(player);
    }
}
