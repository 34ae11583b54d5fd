// The skill code's names for the world objects' action states (OBJ_ACTION).
public static class GMDP_ACTION_TYPE
{
    /// <summary>
    /// Each constant is the int value of its OBJ_ACTION member, so these names follow any
    /// renumbering of OBJ_ACTION; they are the same numbers the action state machine is switched
    /// with, as in m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI).
    /// </summary>
    public const int ACTION_TYPE_SiWang = (int)OBJ_ACTION.OBJ_STATE_SI_WANG;
    public const int ACTION_TYPE_ZouLu = (int)OBJ_ACTION.OBJ_STATE_ZOU_LU;
    public const int ACTION_TYPE_FengYingJianLan = (int)OBJ_ACTION.OBJ_STATE_FENG_YING_JIAN_LAN;
    public const int ACTION_TYPE_JueYingZhan = (int)OBJ_ACTION.OBJ_STATE_JUE_YING_ZHAN;
    public const int ACTION_TYPE_HuanMieSha = (int)OBJ_ACTION.OBJ_STATE_HUAN_MIE_SHA;
    public const int ACTION_TYPE_JianQiZongHeng = (int)OBJ_ACTION.OBJ_STATE_JIAN_QI_ZONG_HENG;
    public const int ACTION_TYPE_ShiPoTianJing = (int)OBJ_ACTION.OBJ_STATE_SHI_PO_TIAN_JING;
    public const int ACTION_TYPE_YanBoJingYing = (int)OBJ_ACTION.OBJ_STATE_YAN_BO_JING_YING;
    public const int ACTION_TYPE_ZhouTianNiXing = (int)OBJ_ACTION.OBJ_STATE_ZHOU_TIAN_NI_XING;
    public const int ACTION_TYPE_ZhuFaGuiYuan = (int)OBJ_ACTION.OBJ_STATE_ZHU_FA_GUI_YUAN;
    public const int ACTION_TYPE_TianRenHeYi = (int)OBJ_ACTION.OBJ_STATE_TIAN_REN_HE_YI;
    public const int ACTION_TYPE_Talk = (int)OBJ_ACTION.OBJ_STATE_TALK;
    public const int ACTION_TYPE_CangLeiPo = (int)OBJ_ACTION.OBJ_STATE_CANG_LEI_PO;
    public const int ACTION_TYPE_SanWeiZhenHuo = (int)OBJ_ACTION.OBJ_STATE_SAN_WEI_ZHEN_HUO;
    public const int ACTION_TYPE_YuJianShu = (int)OBJ_ACTION.OBJ_STATE_YU_JIAN_SHU;
    public const int ACTION_TYPE_JiuTianLeiDong = (int)OBJ_ACTION.OBJ_STATE_JIU_TIAN_LEI_DONG;
    public const int ACTION_TYPE_DianYao = (int)OBJ_ACTION.OBJ_STATE_DIAN_YAO;
    public const int ACTION_TYPE_XuanHuJiShi = (int)OBJ_ACTION.OBJ_STATE_XUAN_HU_JI_SHI;
    /// <summary>
    /// The combo stages come in pairs: each of the three stages has its own _Post state, and all
    /// six are separate states registered one by one in ObjMonster's constructor.
    /// </summary>
    public const int ACTION_TYPE_Combo1 = (int)OBJ_ACTION.OBJ_STATE_COMBO_FIRST;
    public const int ACTION_TYPE_Combo1_Post = (int)OBJ_ACTION.OBJ_STATE_COMBO_FIRST_POST;
    public const int ACTION_TYPE_Combo2 = (int)OBJ_ACTION.OBJ_STATE_COMBO_SECOND;
    public const int ACTION_TYPE_Combo2_Post = (int)OBJ_ACTION.OBJ_STATE_COMBO_SECOND_POST;
    public const int ACTION_TYPE_Combo3 = (int)OBJ_ACTION.OBJ_STATE_COMBO_THIRD;
    public const int ACTION_TYPE_Combo3_Post = (int)OBJ_ACTION.OBJ_STATE_COMBO_THIRD_POST;
    public const int ACTION_TYPE_JinGangBuHuai = (int)OBJ_ACTION.OBJ_STATE_JIN_GANG_BU_HUAI;
    public const int ACTION_TYPE_HuanMieLuanWu = (int)OBJ_ACTION.OBJ_STATE_HUAN_MIE_LUAN_WU;
    public const int ACTION_TYPE_WuXiangMieSha = (int)OBJ_ACTION.OBJ_STATE_WU_XIANG_MIE_SHA;
    public const int ACTION_TYPE_TianDiBengHuai = (int)OBJ_ACTION.OBJ_STATE_TIAN_DI_BENG_HUAI;
    public const int ACTION_TYPE_ShenHunJuJi = (int)OBJ_ACTION.OBJ_STATE_SHEN_HUN_JU_JI;
    public const int ACTION_TYPE_ZhuFaWuWo = (int)OBJ_ACTION.OBJ_STATE_ZHU_FA_WU_WO;
    public const int ACTION_TYPE_ZhuXingWuChang = (int)OBJ_ACTION.OBJ_STATE_ZHU_XING_WU_CHANG;
    public const int ACTION_TYPE_JiuSiYiSheng = (int)OBJ_ACTION.OBJ_STATE_JIU_SI_YI_SHENG;
    public const int ACTION_TYPE_YiLianTuoSheng = (int)OBJ_ACTION.OBJ_STATE_YI_LIAN_TUO_SHENG;
    public const int ACTION_TYPE_HanTianDongDi = (int)OBJ_ACTION.OBJ_STATE_HAN_TIAN_DONG_DI;
    public const int ACTION_TYPE_XuanFengYingZhan = (int)OBJ_ACTION.OBJ_STATE_XUAN_FENG_YING_ZHAN;
    public const int ACTION_TYPE_HaiNaTianDi = (int)OBJ_ACTION.OBJ_STATE_HAI_NA_TIAN_DI;
    public const int ACTION_TYPE_NiePanZhiQu = (int)OBJ_ACTION.OBJ_STATE_NIE_PAN_ZHI_QU;
    public const int ACTION_TYPE_HuiChun = (int)OBJ_ACTION.OBJ_STATE_HUI_CHUN;
    public const int ACTION_TYPE_YaoQianShu = (int)OBJ_ACTION.OBJ_STATE_YAO_QIAN_SHU;
}

// The skill states as the partners' skill commands (ActionCommond.cs) name them.
public enum eFSMStateTypeAlly
{
    /// <summary>
    /// Each member takes its OBJ_ACTION value, so a member cast to int equals the matching
    /// GMDP_ACTION_TYPE constant and names the same registered action state; the enum covers only a
    /// subset of the skill states.
    /// </summary>
    FSM_STATE_XuanHuJiShi = (int)OBJ_ACTION.OBJ_STATE_XUAN_HU_JI_SHI,
    FSM_STATE_SKILL_HuanMieLuanWu = (int)OBJ_ACTION.OBJ_STATE_HUAN_MIE_LUAN_WU,
    FSM_STATE_SKILL_WuXiangMieSha = (int)OBJ_ACTION.OBJ_STATE_WU_XIANG_MIE_SHA,
    FSM_STATE_SKILL_TianDiBengHuai = (int)OBJ_ACTION.OBJ_STATE_TIAN_DI_BENG_HUAI,
    FSM_STATE_SKILL_ShenHunJuJi = (int)OBJ_ACTION.OBJ_STATE_SHEN_HUN_JU_JI,
    FSM_STATE_SKILL_ZhuFaWuWo = (int)OBJ_ACTION.OBJ_STATE_ZHU_FA_WU_WO,
    FSM_STATE_SKILL_ZhuXingWuChang = (int)OBJ_ACTION.OBJ_STATE_ZHU_XING_WU_CHANG,
    FSM_STATE_SKILL_JiuSiYiSheng = (int)OBJ_ACTION.OBJ_STATE_JIU_SI_YI_SHENG,
    FSM_STATE_SKILL_YiLianTuoSheng = (int)OBJ_ACTION.OBJ_STATE_YI_LIAN_TUO_SHENG,
    FSM_STATE_HanTianDongDi = (int)OBJ_ACTION.OBJ_STATE_HAN_TIAN_DONG_DI,
    FSM_STATE_XuanFengYingZhan = (int)OBJ_ACTION.OBJ_STATE_XUAN_FENG_YING_ZHAN,
    FSM_STATE_HaiNaTianDi = (int)OBJ_ACTION.OBJ_STATE_HAI_NA_TIAN_DI,
    FSM_STATE_NiePanZhiQu = (int)OBJ_ACTION.OBJ_STATE_NIE_PAN_ZHI_QU,
    FSM_STATE_HuiChun = (int)OBJ_ACTION.OBJ_STATE_HUI_CHUN,
    FSM_STATE_YaoQianShu = (int)OBJ_ACTION.OBJ_STATE_YAO_QIAN_SHU,
}

// EAction.m_ActMode: 0 plays once, 1 loops (ECharModel.PlayAnimation).
public enum EACT_ACTION_MODE
{
    /// <summary>
    /// ObjMonster.UpdateAction marks only a ONCE action as over, once its progress reaches 1; a
    /// LOOP action is never marked over and plays until another action replaces it.
    /// </summary>
    ACT_MODE_ONCE = 0,
    /// <summary>
    /// Takes 1 implicitly from the member before it; the value is compared as an int against
    /// m_ActMode.
    /// </summary>
    ACT_MODE_LOOP,
}

// The npc type byte the server sends for a monster/NPC (RecvMapNPCMsg). 1, 4, 5 are the hostile kinds (they stand
// alert and turn grey when dead), 2 talks, 8 is gathered, 12/17/18 are the talkable/guarded map structures, 14 is
// the portal keeper and 15 the caravan (MyGameInput). Kinds whose number the code does not show follow after.
public enum NPC_TYPE
{
    /// <summary>
    /// Only 1, 4 and 5 count for ObjMonster.IsTabSelectType; 4 and 5 also get the large board in
    /// GetBoardType, while 1 gets the normal one.
    /// </summary>
    OB_NPC_NORMAL = 1,                  // 普通怪
    NPC_NORMAL = 2,                     // 对话NPC
    /// <summary>
    /// NPC_TYPE_TASKNPC and NPC_TYPE_TAKE are further names for 2, so a comparison with any of the
    /// three gives the same result; converting the value 2 back to a name with Enum.ToString may
    /// give any one of them.
    /// </summary>
    NPC_TYPE_TASKNPC = 2,
    NPC_TYPE_TAKE = 2,
    NPC_TYPE_TRAP = 3,                  // 陷阱
    OB_NPC_ELITE = 4,                   // 精英怪
    OB_NPC_BOSS = 5,                    // 武将/BOSS
    /// <summary>
    /// The training target kind 6 is not among the Tab-selectable kinds, so its board is the NPC
    /// board.
    /// </summary>
    NPC_TYPE_TRAINER = 6,               // 木桩
    NPC_TYPE_YUANJUN = 7,               // 援军
    NPC_WORKER = 8,                     // 采集物
    /// <summary>
    /// NPC_TYPE_WORK is another name for 8, like NPC_WORKER.
    /// </summary>
    NPC_TYPE_WORK = 8,
    NPC_TYPE_CITY_POWER = 9,
    NPC_TYPE_BATTLEGROUND_RSC_SHOW = 10,
    NPC_TYPE_WOODINFECTED = 11,
    NPC_TYPE_ZHENYAN = 12,              // 阵眼怪
    NPC_TYPE_FIERCE_FIGHTING = 13,
    NPC_TRANSPORT_A = 14,               // 传送(老王)
    /// <summary>
    /// NPC_TYPE_PORTAL shares 14 with NPC_TRANSPORT_A.
    /// </summary>
    NPC_TYPE_PORTAL = 14,
    NPC_TRANSPORT_B = 15,               // 马帮
    NPC_TYPE_SuoMoPortal = 16,
    NPCTYPE_DAN_GUEAD_STOVE = 17,       // 暴风雨能量塔
    NPCTYPE_GUARD_BASE = 18,            // 暴风雨水晶
    NPCTYPE_LAODUOBAO = 19,
    NPCTYPE_BLACKGUARD = 20,
    NPCTYPE_PARTNER = 21,
    NPCTYPE_RAID = 22,
    NPC_TYPE_BARRIER = 23,
    NPC_TYPE_TRANSMIT = 24,
    NPC_TYPE_REBIRTH = 25,
}
