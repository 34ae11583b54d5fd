namespace Network.MsgStruct
{
    enum BpNpcType
    {
        /// <summary>
        /// Implicit numbering gives PLAYER 0 through ALLMONSTER 19 and BPNPC_MAX 20. Inserting a
        /// member shifts every later value.
        /// </summary>
        BPNPC_PLAYER = 0,						// 玩家
        BPNPC_MONSTER_NORMAL,					// 普通怪
        BPNPC_WORKER,							// 劳工
        BPNPC_PATROL,							// 巡逻队
        BPNPC_MONSTER_LEADER,					// 精英怪
        BPNPC_MONSTER_BOSS,						// BOSS(活动)
        BPNPC_MONSTER_SOLDIER,					// 怪兵
        BPNPC_MONSTER_GOD,						// 妈祖神像
        BPNPC_MONSTER_HERB,				        // 灵草
        BPNPC_MONSTER_MINE,				        // 怪矿
        BPNPC_MONSTER_WOOD,				        // 宝木
        BPNPC_MONSTER_TREASURE,					// 聚宝盆
        BPNPC_MONSTER_BUILDING,					// 建筑物
        BPNPC_MONSTER_GOLDEGG,					// 普抓怪(金蛋)
        BPNPC_MONSTER_TRANSPORT,                // 能量转送阵
		BPNPC_MONSTER_DUNGEONTRANSPORT,         // 副本地图进入点
        BPNPC_WORK_MYHOME_TRANSPORT,            // 洞府劳工的传送到指定地点的点
        BPNPC_MONSTER_DANSTOVE,                 // 炼丹炉
        BPNPC_MONSTER_CITY,                     // 城建
        BPNPC_ALLMONSTER,                       // 全怪物
        BPNPC_MAX
    }
}
