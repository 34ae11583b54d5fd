/*
 * Declares the shared enums, plain data structs and delegate types used across the client's UI,
 * items, combat objects, tasks, partners, servers and activities; it contains no methods and no
 * state. Enums give names to numeric codes, and structs group fields that other code fills and
 * passes around, so behavior depends on how callers cast and compare these numbers. Many enums
 * rely on implicit sequential numbering, several end with a MAX or End member equal to the count
 * of the members before it, and some declare aliases or duplicate values, which limits switch
 * statements and makes ToString ambiguous.
 */
using UnityEngine;
using System.Collections;
using Network.MsgStruct;

/// <summary>
/// UI界面定义（需要自动生成）
/// </summary>
public enum UILayer
{
	//公共层
	GAME_INIT = 0,	//初始
	//登录层
	GAME_START = 1,
	//切换层
	GAME_CHANGE,
	//游戏层
	GAME_GAME,
	GAME_APPRUN,
	/// <summary>
	/// GAME_UILAYER_MAX evaluates to 5, the number of layers declared before it, so it works as an
	/// array length or loop bound; a new layer must sit above it to be counted.
	/// </summary>
	GAME_UILAYER_MAX,
}

internal enum USEITEM_ERROR_TYPE
{
	/// <summary>
	/// USE_ERROR_TYPE_SUC is 0, so default(USEITEM_ERROR_TYPE) and an unassigned field read as
	/// success; USE_ERROR_TYPE_MAX at the end evaluates to 9, the count of real codes.
	/// </summary>
	USE_ERROR_TYPE_SUC,
	USE_ERROR_TYPE_HPFULL,
	USE_ERROR_TYPE_MPFULL,
	USE_ERROR_TYPE_DEAD,
	USE_ERROR_TYPE_LEVEL,
	USE_ERROR_TYPE_CD,
	USE_ERROR_TYPE_NOTNEED,
	USE_ERROR_TYPE_AREA,
	USE_ERROR_TYPE_NOTENOUGHITEM,
	USE_ERROR_TYPE_MAX,
}

/// <summary>
/// Several names share a number: TASK and WHERE_BOSSTOWER are both 15, WHERE_QUICKBAR and
/// WHERE_SKILL are both 100, and WHERE_DEGREE and WHERE_SHORTCUT are both 101. A switch cannot list
/// two such names as separate cases because that is a duplicate case label, and ToString on 15, 100
/// or 101 may return either name.
/// </summary>
public enum eBroadType  //参看common.item.xml
{
	WHERE_EQUIP		= 1,//已装备
	WHERE_CARRY		= 2,//随身包裹
	WHERE_STORE		= 3,//仓库
	WHERE_TRADE		= 4,//交易区
	WHERE_SALE		= 5,//出售区
	WHERE_BUYBACK	= 6,//回购栏
	WHERE_TEMP		= 7,//暂存栏
	WHERE_CONTINU_REWARD		= 8,//连续登陆奖励
	WHERE_SHOP1				= 9,//(通用商店栏),随机获得,不可RMB购买
	WHERE_SHOP_COST		= 10,//商城消耗栏
	WHERE_INTENSIFY		= 11,//强化
	WHERE_INLAY			= 12,//镶嵌
	WHERE_BAGUALU		= 13,//炼化
	WHERE_XUYUANCHI		= 14,//副本许愿池
	WHERE_BOSSTOWER		= 15,//BOSS忘仙塔层奖励
	WHERE_TASK			= 16,//任务
	WHERE_CHAT			= 17,//聊天框
	WHERE_OTHEREQUIP	= 18,//查看其他玩家装备
	/// <summary>
	/// Values here are explicit and not ascending: WHERE_DRESS 102 is declared before 70, 80, 100
	/// and 101, and eBroadTypePreview 103 comes last, so reordering these lines changes no value.
	/// </summary>
	WHERE_DRESS			= 102,//挂件
	WHERE_SOLDIERS		= 70,//小兵图鉴
	WHERE_SHOP			= 80,//任务商店
	WHERE_SKILL			= 100,//进技能背包
	WHERE_SHORTCUT		= 101,//进快捷栏
	/// <summary>
	/// Worked: WHERE_TASK is 16, so TASK is 16 - 1 = 15, a zero-based slot number; since that
	/// equals WHERE_BOSSTOWER, code holding only the number cannot tell the two apart.
	/// </summary>
	TASK			= 15,//任务栏在m_ItemList中的下标(WHERE_TASK - 1)
	WHERE_QUICKBAR		= 100,//从技能界面拖往快捷栏
	WHERE_DEGREE		= 101,//从快捷栏拖出
	WHERE_FABAO		= 200,//法宝
	eBroadTypePreview	= 103,//商店预览
}

public enum eEQUTYPE
{
	EQU_WEAPON = 0,
	EQU_ARMOUR = 1,
	EQU_LEG = 2,
	EQU_HELMET = 3,
	EQU_MAGICKEY = 4,
	EQU_INTENSIFY = 5,
	EQU_GLOVE = 6,
	EQU_EARRINGS = 7,
	EQU_NECKLACE = 8,
	EQU_RING = 9,
}

/// <summary>
/// Implicit counting from ITEM_BAG = 0 gives ITEM_MESSAGE 6, ITEM_EQU_INTENSIFY 7, ITEM_EQU_WEAPON
/// 8 and so on up to ITEM_NORMAL 26; inserting a member above ITEM_NORMAL renumbers everything
/// after it, while the explicit groups from 101 stay fixed. ITEM_NULL is -1, yet default(eITEMTYPE)
/// is ITEM_BAG.
/// </summary>
public enum eITEMTYPE
{
	ITEM_NULL = -1,
	ITEM_BAG = 0,
	ITEM_JEWELRY,
	ITEM_EQUEU,
	ITEM_SKILL,
	ITEM_PROP,
	ITEM_TASK,		
	ITEM_MESSAGE,	// 信件

	ITEM_EQU_INTENSIFY,	// 强化材料
	/// <summary>
	/// ITEM_EQU_WEAPON through ITEM_EQU_MAGICKEY (8 to 12) line up with eEQUTYPE 0 to 4 by
	/// subtracting 8, but the offset stops working after that: ITEM_EQU_SHIELD 13 - 8 gives 5,
	/// which is EQU_INTENSIFY, and glove, ring, necklace and earrings come in a different order
	/// (ITEM_EQU_RING is 17, EQU_RING is 9).
	/// </summary>
	ITEM_EQU_WEAPON,// 武器
	ITEM_EQU_ARMOUR,// 衣
	ITEM_EQU_LEG,	// 腿
	ITEM_EQU_HELMET,// 头
	ITEM_EQU_MAGICKEY,	// 法宝
	ITEM_EQU_SHIELD,	// 盾->宠物
	ITEM_EQU_HOLE,		// 宝石
	ITEM_EQU_CLEAR,		// 纯宝石
	ITEM_EQU_GLOVE,		// 手套
	ITEM_EQU_RING,		// 戒指
	ITEM_EQU_NECKLACE,	// 项链
	ITEM_EQU_EARRINGS,	// 耳环
	ITEM_CAILIAO,		//材料
	ITEM_OTHER,
	ITEM_SKILL_SELECT,
	ITEM_SKILL_SLOT,	// 技能槽位置
	ITEM_SKILL_KEY,		//技能热键
	ITEM_DanYao,		//丹药
	ITEM_NORMAL,		//普通道具格

	/// <summary>
	/// The gem run restarts at 101, so blue is 102 and yellow 103; the explicit 104 that follows
	/// continues it with no gap.
	/// </summary>
	ITEM_JW_R = 101,// 红色宝石
	ITEM_JW_B,		// 蓝色宝石
	ITEM_JW_Y,		// 黄色宝石

	ITEM_DanYao_Dan = 104,// 丹
	ITEM_DanYao_Ge = 105,// 片
	ITEM_AWARD = 106,// 活动翻牌
}

/// <summary>
/// 装备属性和需求
/// </summary>
public struct eITEMATTRIBUTE_EQU
{
	public string appearanceMale;	//男性外观名
	public string appearanceFemale;	//女性外观名
	public int	profession;			//要求职业
	public eITEMTYPE attr_type;
	/// <summary>
	/// Both lists are untyped ArrayList, so elements come back as object and need casts; being
	/// references, the same list objects are shared when this struct is copied, and they are null
	/// in default(eITEMATTRIBUTE_EQU), as are the string fields.
	/// </summary>
	public ArrayList attrList;
	public ArrayList holeList;
	public int	intensifyLevel;		// 强化等级
	public bool suit;				// 是否是套装 如八卦
	public string suitName;			// 套装名称
	public int jingliancastid;		//可精炼或者洗练的技能castid
	public int jingliancastcount;	//精炼或者洗练消耗材料数量
	public int jinglianmaxlevel;	//法宝最高级别以上无法洗练
	public int lianHuaProgressValue;//炼化进度条的值
};


//新增道具表
public struct eITEMATTRIBUTE_NORMAL
{
	public long guid;
	public long itemNumber;
	public string name;
	public eITEMTYPE itemType;
	/// <summary>
	/// A freshly constructed struct has itemQuality 0, which is below ITEM_WHITE (1) and has no
	/// name in eITEMQUALITY.
	/// </summary>
	public eITEMQUALITY itemQuality;
	public bool canSell;
	public bool canDel;
	public bool canPile;
	public float price;				// 价格 或者 经验百分比
	public int level;
	public int count;
	public string atlas;
	public string spriteName;
	public string msg;
	public float nowcd;
	public int cd;
	public int channel;
	public int useType;
	public int fenlei;				//分类
	public bool canBagUse;			//可在背包内使用
};

// 孔类型
public struct holeAttr{
	/// <summary>
	/// default(holeAttr) has holeType 0, which reads as a hole without attributes rather than no
	/// hole; -1 has to be assigned explicitly.
	/// </summary>
	public int holeType;//-1没有孔,O无属性,1基础属性，2随机属性
	public int attr_type;
	public int baseValue;
	public long id;
}

/// <summary>
/// Quality numbering starts at 1, so ITEM_RED is 7 and ITEM_End is 8; indexing a zero-based array
/// directly by quality leaves slot 0 unused.
/// </summary>
public enum eITEMQUALITY
{
	ITEM_WHITE = 1,
	ITEM_GREEN,
	ITEM_BLUE,
	ITEM_VIOLET,
	ITEM_ORANGE,
	ITEM_YELLOW,
	ITEM_RED,
	ITEM_End,
}

public enum eNPCDIALOGTYPE
{
	NpcDialogType_Normal = 0,
	NpcDialogType_Function = 1,
	/// <summary>
	/// NpcDialogType_no is an alias equal to 0, so it compares equal to NpcDialogType_Normal, and a
	/// switch cannot use both as case labels.
	/// </summary>
	NpcDialogType_no = NpcDialogType_Normal,
}

public struct itemMsgFromNet
{
	public long guid;
	public int id;
	/// <summary>
	/// index and count are short, limited to -32768..32767, so assigning an int requires an
	/// explicit narrowing cast.
	/// </summary>
	public short index;
	public short count;
}

public enum eRaceType
{
	/// <summary>
	/// INVALID is 0 and therefore the default value; the three races take 1 to 3.
	/// </summary>
	INVALID,
	RACETYPE_REN,
	RACETYPE_XIAN,
	RACETYPE_YAO,
}

public enum UserOSType
{
	USEROSTYPE_WIN,
	USEROSTYPE_IOS,
	USEROSTYPE_ANDROID,
}

public enum SlotType
{
	/// <summary>
	/// Members run 0 to 6 up to SKILL_IMME; INVAILD_SKILL_TABLE is declared last but set explicitly
	/// to -1, which does not disturb the numbering before it.
	/// </summary>
	SKILL_TBEGIN = 0,
	SKILL_TCIRCLE,
	SLOT_SHORTCUT,
	SKILL_TRAGE,
	SKILL_TPASSIVE,
	SKILL_LEARN,//技能学习界面上的槽
	SKILL_IMME,
	INVAILD_SKILL_TABLE = -1,
}

public enum eHelperType
{
	/// <summary>
	/// Numbering starts at 1, so default(eHelperType) is 0 and matches no member.
	/// </summary>
	CaoZuoZhiNan = 1,
	DuiJiangYouLi = 2,
	FenXiangYouLi = 3,
	JieDuanZhuiQiu = 4,
	XiTongSheZhi = 5,
}

public enum eResPosType
{
	CLIENT,
	CLIENT_PERSISTANT,
	SERVER,
}

public enum eDISPOSETYPE
{
	DISPOSE_KILL,
	END,
};

public enum arrt
{
	/// <summary>
	/// Starts at 1, giving BP_ATTACK 2, BP_DEFENSE 3 and BP_ANGER 4; the default 0 has no name.
	/// </summary>
	BP_HP = 1,			// 血
	BP_ATTACK,			// 物理伤害
	BP_DEFENSE,			// 物理防御
	BP_ANGER,			// 怒
};

public enum enumSupplyIndex
{
	Index0 = 0,
	Index1,
	Index2,
}

public enum enumDanStageState
{
	ACTIVITY_DANHOUSENORMAL,
	ACTIVITY_DANHOUSEREADY,
	ACTIVITY_DANHOUSEUNDERWAY,
	ACTIVITY_DANHOUSECLOSED,
	/// <summary>
	/// ACTIVITY_DANHOUSE is an alias for 0, the same value as ACTIVITY_DANHOUSENORMAL.
	/// </summary>
	ACTIVITY_DANHOUSE = ACTIVITY_DANHOUSENORMAL,
}
public enum enumDanGuardState
{
	ACTIVITY_DANHOUSESTAGEINFO_LOGIN,
	ACTIVITY_DANHOUSESTAGEINFO_STAGESUCCESS,
	ACTIVITY_DANHOUSESTAGEINFO_STAGEFAIL,
	ACTIVITY_DANHOUSESTAGEINFO_GUARDSUCCESS,
	ACTIVITY_DANHOUSESTAGEINFO_RESETDATA,
	/// <summary>
	/// DANGUARD_INSTANCE (5) and DANGUARD_COOLDOWN (6) continue the numbering right after the five
	/// stage-info codes 0 to 4.
	/// </summary>
	DANGUARD_INSTANCE,
	DANGUARD_COOLDOWN,
}
public enum enumDanGuardEffect
{
	/// <summary>
	/// Effects are numbered 1 to 8, ending with REDUCEMOVESPEED at 8; 0 is not a valid effect.
	/// </summary>
	ACTIVITY_DANHOUSEEFFECT_RECOVERDANLIFE = 1,
	ACTIVITY_DANHOUSEEFFECT_RECOVERSPCLIFE,
	ACTIVITY_DANHOUSEEFFECT_RECOVERSPCRAGE,
	ACTIVITY_DANHOUSEEFFECT_REDUCEMONSTERDAMAGE,
	ACTIVITY_DANHOUSEEFFECT_REDUCEMONSTERMAXHP,
	ACTIVITY_DANHOUSEEFFECT_REDUCEMONSTERCOUNT,
	ACTIVITY_DANHOUSEEFFECT_REDUCEMONSTERDIFFICULTY,
	ACTIVITY_DANHOUSEEFFECT_REDUCEMOVESPEED
}

public enum eBloodLableMoveType
{
	LEFT,
	CENTER,
	RIGHT,
}

public enum enumDanGuardSweepState
{
	NO_SWEEP = 0,//没有扫荡过
	SWEEPING,//正在扫荡
	FINISH_SWEEP//扫荡完毕
}
public enum eROLETIPS
{
	Tips_NONE = 0,
	TIPS_JIN_GU,
	TIPS_LING_LI,
	TIPS_SHEN_FA,
	TIPS_HUI_GEN,		// 气质
	TIPS_PHY_ATTACK,
	TIPS_PHY_DEFENSE,
	TIPS_MAGIC_ATT,
	TIPS_MAGIC_DEFENSE,		
	TIPS_MIAO_SHA,
	TIPS_GE_DANG,
	TIPS_BAO_JI,
	TIPS_CHAI_ZHAO,
	TIPS_PO_FANG,
	TIPS_ZHAO_JIA,
	TIPS_ZHAN_DOU_LI,
	TIPS_HP,
	TIPS_MP,
	TIPS_ANGER,
	TIPS_QI_CHENG,
	TIPS_GUA_JI,
	TIPS_JI_HE,
	TIPS_XIU_LIAN_CHANG,
	TIPS_ROLE,
	TIPS_BAG,
	TIPS_SKILL,
	TIPS_LEAD,
	TIPS_BANG_PAI,
	TIPS_FRIENDS,
	TIPS_SHOP,
	TIPS_SYSTEM,
	TIPS_TASK,
	TIPS_EXP,

	TIPS_SKILL_LIANJI,
	TIPS_SHOW_SHADOW,	//主角投影开启
	TIPS_CLOSE_SHADOW,	//主角投影关闭
	TIPS_PLAY_SOUND,	//背景声音开启
	TIPS_TURNOFF_SOUND,	//背景声音关闭
	TIPS_OPEN_MAP,		//飞天有
	TIPS_CLOSE_MAP,		//飞天有
	TIPS_SHOW_OTHERS,	//主角投影开启
	TIPS_HIDE_OHTERS,	//主角投影关闭
	
	TIPS_SHUANGXIU,//双修
	TIPS_TASKPRIZE_EXP,
	TIPS_TASKPRIZE_GOLD,
	TIPS_TASKPRIZE_BANGGONG,
	TIPS_TASKPRIZE_ZHENQI,
}

public enum TIPS_FONT_COLOR
{
	RED = 0,
	YELLOW,
	BLUE,
	GREEN,
};

/// <summary>
/// Repeats eBroadType's values 1 to 15 with the same names and numbers, so casting between the two
/// keeps the meaning for those values; eBroadType values above 15, such as WHERE_TASK 16, have no
/// BroadType name and print as plain numbers.
/// </summary>
public enum BroadType
{
	WHERE_EQUIP		= 1,//已装备
	WHERE_CARRY		= 2,//随身包裹
	WHERE_STORE		= 3,//仓库
	WHERE_TRADE		= 4,//交易区
	WHERE_SALE		= 5,//出售区
	WHERE_BUYBACK	= 6,//回购栏
	WHERE_TEMP		= 7,//暂存栏
	WHERE_CONTINU_REWARD		= 8,//连续登陆奖励
	WHERE_SHOP1				= 9,//(通用商店栏),随机获得,不可RMB购买
	WHERE_SHOP_COST		= 10,//商城消耗栏
	WHERE_INTENSIFY		= 11,//强化
	WHERE_INLAY			= 12,//镶嵌
	WHERE_BAGUALU		= 13,//炼化
	WHERE_XUYUANCHI		= 14,//副本许愿池
	WHERE_BOSSTOWER		= 15//BOSS忘仙塔层奖励
}

public enum bagualuStata
{
	stata1 = 0,
	stata2,
	stata3,
	stata4,
}

public enum WorldMapType
{
	WORLD_MAP	= 0,		//常规世界地图
	LUN_HUI		= 1,		//光轮村
}

public enum STYPE
{
	BILLBOARD = 0,//告示牌
	BILLBOARD_SELF = 1,//自己的告示牌
	XZ = 2,// 仙宗
}

public enum OBJ_TYPE
{
	OBJ_TYPE_STATIC = 0,//静态物体
	OBJ_TYPE_MAP_ITEM,//地图道具
	OBJ_TYPE_MONSTER,//怪
	OBJ_TYPE_OTHER,//其他玩家
	OBJ_TYPE_FENSHEN,//分身
	OBJ_TYPE_ME,//主角
	OBJ_TYPE_EFFECT, //地图特效
	OBJ_TYPE_SOLDIERs,//小怪
	OBJ_TYPE_BASE,//未指定类型的对象
	OBJ_TYPE_NULL,//无目标
}

/// <summary>
/// Delegate types only fix a signature; a delegate variable that holds no method is null, and
/// invoking it throws NullReferenceException.
/// </summary>
public delegate void OnPathFindOverFunc(Vector3[] Vs);//寻路回调
public delegate		void PlantMonsterFunc(DataGeneral data);

public delegate 	void OnPressStartButton();

public delegate void ShopTipBuy();

public struct SkillMSG
{
	public int castmagic; //释放无需指向物体就会做转东用的ID
	public float range;		//释放距离限制
};

public enum OBJ_AI_STATE
{
	/// <summary>
	/// States take 0 to 8 in declaration order, so STATE_IDLE is the default.
	/// </summary>
	STATE_IDLE = 0,//静止
	STATE_ATTACK,//战斗
	STATE_RIDEUP,//上坐骑
	STATE_RIDEDOWN,//下坐骑
	STATE_RIDE,//骑坐骑
	STATE_MOVE,//移动
	STATE_SKILL,//施法
	STATE_SIWANG,//死亡
	STATE_BUG,//修仙
};

public enum OBJ_MOVE_TYPE
{
	DIRECT = 0,//直接
	PATHFIND,//寻路
};

public enum NoticeType
{
	RECVADDFRIEND = 0,
	DELETEFRIEND,
	DELETEBLACK,
	ADDBLACK,
	ADDFRIEND,
};

public enum WALL_ACTION_TYPE
{
	ACTION_STATIC = 0,	//静态 用机关技能可以改变其状态
	ACTION_ACTIVE, 		//活动的
};

public enum WALL_TYPE
{
	WALL_DB = 0,	//点刀
	WALL_WJ, 		//物件
};

public enum ORIPOINT
{
	CENTER = 0,
	LEFT_UP,
	LEFT_BOTTOM,
	RIGHT_BOTTOM,
	RIGHT_UP,
	BOTTOM_CENTER,
	TOP_CENTER,
	LEFT_CENTER,
	RIGHT_CENTER,
};

public enum RSTYPE
{
	NONE = 0,
	SIMPLE,
	CURVE,
};

public enum OBJ_ACTION
{
	/// <summary>
	/// Implicit numbering: ZHAN_LI 0, TIAO_YUE_1 3, DA_ZUO_1 9, SHOU_JI 15, continuing to
	/// YAO_QIAN_SHU at 60.
	/// </summary>
	OBJ_STATE_ZHAN_LI = 0,
	OBJ_STATE_XIU_XIAN,
	OBJ_STATE_GUIBAI,
	OBJ_STATE_TIAO_YUE_1,	// 起跳
	OBJ_STATE_TIAO_YUE_2,	// 起跳中
	OBJ_STATE_TIAO_YUE_3,	// 落下
	OBJ_STATE_CAI_JI,
	OBJ_STATE_XING_LI,		//挥手
	OBJ_STATE_TIAO_XIN,		//挑衅/斗舞
	OBJ_STATE_DA_ZUO_1,		// 打坐
	OBJ_STATE_DA_ZUO_2,		// 打坐启动
	OBJ_STATE_DA_ZUO_3,		//打坐结束
	OBJ_STATE_PAO_BU,
	OBJ_STATE_RIDE,
	OBJ_STATE_JING_JIE,
	OBJ_STATE_SHOU_JI,	// 受击
	OBJ_STATE_GONG_JI_1,
	OBJ_STATE_GONG_JI_2,
	OBJ_STATE_GONG_JI_3,
	OBJ_STATE_JI_DAO,
	OBJ_STATE_SHI_FA,
	OBJ_STATE_JI_YUN,
	OBJ_STATE_SI_WANG,
	OBJ_STATE_ZOU_LU,
	OBJ_STATE_FENG_YING_JIAN_LAN,		// 风映剑岚
	OBJ_STATE_JUE_YING_ZHAN,			// 绝影斩
	OBJ_STATE_HUAN_MIE_SHA,				// 幻灭沙
	OBJ_STATE_JIAN_QI_ZONG_HENG,		// 剑气纵横
	OBJ_STATE_SHI_PO_TIAN_JING,			// 十魄天惊
	OBJ_STATE_YAN_BO_JING_YING,			// 掩波惊鹰
	OBJ_STATE_ZHOU_TIAN_NI_XING,		// 咒天逆行
	OBJ_STATE_ZHU_FA_GUI_YUAN,			// 诸法归元
	OBJ_STATE_TIAN_REN_HE_YI,			// 天人合一
	OBJ_STATE_TALK,
	OBJ_STATE_CANG_LEI_PO,				// 苍雷破
	OBJ_STATE_SAN_WEI_ZHEN_HUO,			// 三味真火
	OBJ_STATE_YU_JIAN_SHU,				// 御剑术
	OBJ_STATE_JIU_TIAN_LEI_DONG,		// 九天雷动
	OBJ_STATE_DIAN_YAO,
	OBJ_STATE_XUAN_HU_JI_SHI,
	OBJ_STATE_COMBO_FIRST,				// 连击挥剑
	OBJ_STATE_COMBO_FIRST_POST,			// 连击挥剑2
	OBJ_STATE_COMBO_SECOND,				// 连击镜花水月
	OBJ_STATE_COMBO_SECOND_POST,		// 连击镜花水月2
	OBJ_STATE_COMBO_THIRD,				// 连击突刺
	OBJ_STATE_COMBO_THIRD_POST,			// 连击突刺2
	OBJ_STATE_JIN_GANG_BU_HUAI,
	OBJ_STATE_HUAN_MIE_LUAN_WU,
	OBJ_STATE_WU_XIANG_MIE_SHA,
	OBJ_STATE_TIAN_DI_BENG_HUAI,
	OBJ_STATE_SHEN_HUN_JU_JI,
	OBJ_STATE_ZHU_FA_WU_WO,
	OBJ_STATE_ZHU_XING_WU_CHANG,
	OBJ_STATE_JIU_SI_YI_SHENG,
	OBJ_STATE_YI_LIAN_TUO_SHENG,
	OBJ_STATE_HAN_TIAN_DONG_DI,
	OBJ_STATE_XUAN_FENG_YING_ZHAN,
	OBJ_STATE_HAI_NA_TIAN_DI,
	OBJ_STATE_NIE_PAN_ZHI_QU,
	OBJ_STATE_HUI_CHUN,
	OBJ_STATE_YAO_QIAN_SHU,
/***********以上是显示返回的状态**********************/
	/***********以下都是公用的*************************/
	OBJ_STATE_ZHAO_BING,
	/// <summary>
	/// OBJ_STATE_MAX evaluates to 62, counting OBJ_STATE_ZHAO_BING at 61; adding an action anywhere
	/// above it shifts MAX and every later value.
	/// </summary>
	OBJ_STATE_MAX,
};

public enum OBJ_ACTION_PLAY_MODE
{
	PLAY_ONCE = 0,
	PLAY_REPEAT,
};

public enum NpcType
{
	NPC = 0,
};

public enum NpcOldState
{
	/// <summary>
	/// NPC_NULL is -1, but default(NpcOldState) is NPC_STAND because that is 0.
	/// </summary>
	NPC_NULL = -1,
	NPC_STAND = 0,
	NPC_RUN,
	NPC_SIT,
	NPC_DIG,
	NPC_GET,
	NPC_JUMP,
	NPC_ATTACK,
	NPC_MAGIC,
	NPC_DIE,
}

internal enum NpcState
{
	NPC_STATE_STOP = 0,
	NPC_STATE_IDLE,
	NPC_STATE_WALK,
	NPC_STATE_FIRE,
	NPC_STATE_REUTRN,
	NPC_STATE_DEAD,
	/// <summary>
	/// NPC_STATE_HIDE jumps to 10, so 6 to 9 have no name; the states before it run 0 to 5.
	/// </summary>
	NPC_STATE_HIDE = 10,
}

public struct Tag
{
	public int type;
	/// <summary>
	/// Holds sprite references, so copying a Tag shares the same sprite objects, and a default Tag
	/// has both set to null.
	/// </summary>
	public UISprite m_Checkmark;
	public UISprite m_Checkmark2;	//有些Tab是对勾叠加的	
}

public enum SkillBoardTag
{
	FALI = 0,
	LIANJI,
}

public enum SanGongType
{
	SANGONG_SAMPLE_TYPE = 0,
	SANGONG_COMPLEX_TYPE,
}

public enum NewTrainState
{
	NORMAL = 0,
	TRAINING,
	/// <summary>
	/// Untrain is an alias for NORMAL (0), not a separate state.
	/// </summary>
	Untrain = NORMAL,
}

public enum NewTrainOperateType
{
	TRAINOPERATETYPE_NORMAL = 0,
	TRAINOPERATETYPE_MONEY,
}

public enum WeightType
{
	/// <summary>
	/// Starts at 1, so the default 0 matches no weight.
	/// </summary>
	WEIGHT_ONE = 1,		//前一百分之三十
	WEIGHT_TWO,			//前一百分之六十
	WEIGHT_THREE,		//后一百
}

public enum RelivePartnerType
{
	LOW = 0,
	HIGH,
}

public enum FaBaoSortType
{
	SORT_BY_ID = 0,
	SORT_BY_STAR,
}

public enum FaBaoRuleCommonStatus
{
	HASGOT = 0,			//已获得(非必需)
	NOGOT,				//未获得(非必需)
	HASLEARNEDNOGOT,	//未获得但已解锁可获取，获取入口是到活动跳转处获取
	UNLEARNED,			//需要凑齐必需碎片来获取(必需)
	SCENELOCK,			//跳转副本(非必需)
}

public struct PartnerCellData
{
	public string m_PlayerName;
	public string m_PartnerName;
	public int m_PartnerQua;
	public int m_PartnerLevel;
	public long m_FightPower;
	public int m_Level;
	public long m_Id;
	/// <summary>
	/// m_IsHasGetAward is a byte rather than a bool, so it can hold any value 0 to 255 and
	/// comparisons are numeric; the wealth and power cell structs below use the same byte field.
	/// </summary>
	public byte m_IsHasGetAward;
}

public enum PARTNER_ID_RANG
{
	/// <summary>
	/// These members serve as numeric bounds: (int)PARTNERIDMIN is 710001 and (int)PARTNERIDMAX is
	/// 719999, a span of 9999 integers counting both ends.
	/// </summary>
	PARTNERIDMIN = 710001,
	PARTNERIDMAX = 719999,
}

public enum RelivePartnerRes
{
	SUCCESS = 0,
	NOTENOUGHMONEY,
	RELIVETIMESISMAX,
	OTHERERROR,
}

public enum RollItemOperateType
{
	REQUIREMENT = 0,
	ABANDON,
}

public enum RecvEnterMapMsgType
{
	ENTERMAP_SUCC = 0,
	ENTERMAP_ERROR = 1,
}

public enum RecvCreateRoleMsgType
{
	CREATEROLE_SUCC = 0,						//创建成功
	CREATEROLE_FAIL_SAMENAME = 1,				//创建失败 --- 重名
	CREATEROLE_FAIL_CREATEREPEAT = 2,			//创建失败 --- 重复创建
	CREATEROLE_FAIL_NAME_ILLEGAL = 3,			//创建失败 --- 名字不合法
}
public enum RecvRandomMsgType
{
	RANDOM_SUCC = 0,
	RANDOM_ERROR = 1,
}

public struct powerlevratio
{
	public int ratio;
	public int progress;
}
#region 主城列表操作相关
public enum XLCBuild
{
	/// <summary>
	/// Buildings take 0 to 7 implicitly, and MYHOME_ITEM_MAX evaluates to 8, their count.
	/// </summary>
	MYHOME_PARADEGROUND,		//演武场
	MYHOME_SKILLTOWER,			//月下洞天
	MYHOME_HOME,				//我的家
	MYHOME_WARCOUNCIL,			//诛魔议会
	MYHOME_DANFURNACE,			//炼丹炉
	MYHOME_WISHFOUNTAIN,		//仙露池
	MYHOME_BOSSCHALLENGE,		//忘仙塔
	MYHOME_ARMORY,				//铸宝坊
	MYHOME_ITEM_MAX,			
	
}

public enum XLCExtentOfPower
{
	/// <summary>
	/// Values are powers of two so they combine bitwise: SET_ENTER_FRIEND | SET_ENTER_GUILD is 12,
	/// and (value &amp; SET_ENTER_GUILD) != 0 tests one bit. Without a [Flags] attribute, ToString
	/// on 12 returns "12" rather than the two names.
	/// </summary>
	SET_ENTER_ALL = 1,
	SET_ENTER_NO = 2,
	SET_ENTER_FRIEND = 4,
	SET_ENTER_GUILD = 8,
	SET_FIGHT_SOLIDER = 16,
}
#endregion
public enum GodDayPart
{
	MORNING = 0,
	NOON
}

public enum ZazenAwardType
{
	ZAZENAWARDTYPE_NOEXPEND = 0,
	ZAZENAWARDTYPE_LOWEXPEND,
	ZAZENAWARDTYPE_HIGHEXPEND,
}

public enum ItemChipsSetType
{
	ITEMCHIPSSET_COMEFROMFABAO = 0,
	ITEMCHIPSSET_COMMEFROMFRIEND,
}

internal enum ZazenOfflineAwardRes
{
	ZAZENOFFLINEAWARD_SUCCESS = 0,
	ZAZENOFFLINEAWARD_NOENOUGHMONEY,
	ZAZENOFFLINEAWARD_OTHERERROR,
}

internal enum SpcQueryReliveErr
{
	SPCRELIVE_SUCCESS = 0,
	SPCRELIVE_SHORTOFMALLMONEY,
	SPCRELIVE_NOTHEITEM,
	SPCRELIVE_SHORTOFGOLD,
}

internal enum TitleSystem
{
	TitleSystem_0 = 0,
	TitleSystem_1,
	TitleSystem_2,
	TitleSystem_3,
	TitleSystem_4,
	TitleSystem_5,
	TitleSystem_6,
	/// <summary>
	/// TitleSystem_max evaluates to 7, the count of titles 0 to 6.
	/// </summary>
	TitleSystem_max,
}

public struct BenefitCardData
{
	public int id;//卡的Id
	public int freeDay;//免费天数
	public int earnDay;//可领取物品的天数用于计算是否可领取
	public int awardFreeTime;//还有几次领取奖励次数
	public int earnedTime;//已领取次数
	public bool isAwardState;
	public int extraMoney;
}

public struct ServerInfo
{
	public string ip;
	public int port;
	public int serverid;
	public string name;
	public int state;
	public int maxuser;
	public int test;
	public int isnew;
	public int isopen;
	public int reconnect;
	public int maintain;
	public string maintain_info;
	public int qyserverid;
	public string qyservername;
	public int qyserverstate;
}

public enum ServerState
{
	GSST_RECOMMOND = 0,		//推荐
	GSST_NEW,				//新
	GSST_GOOD,				//畅通
	GSST_BUSY,				//繁忙
	GSST_FULL,				//满
	GSST_CLOSE				//关闭
}

internal enum PlayerGetExpType
{
	GETEXPTYPE_OTHER = 0,		//其他途径
	GETEXPTYPE_ZAZEN,			//打坐获取经验
};

public enum Task_Type
{	
	TASK_ZHUXIAN = 1, 		//主线
	TASK_ZHIXIAN = 2,		//支线
	TASK_RICHANG = 3,		//日长
	TASK_HUODONG = 4,		//活动
	TASK_XUNHUAN = 5,		//循环
	TASK_SKY = 6,			//封神榜
	/// <summary>
	/// Task_Type starts at 1, and TASK_LOOP is an alias for 5, equal to TASK_XUNHUAN.
	/// </summary>
	TASK_LOOP = TASK_XUNHUAN,
}

public enum SUB_TASK_TYPE
{
	/// <summary>
	/// Implicit 0 to 25; STT_USEITEM (8) and STT_USE_ITEM (25) are distinct values despite the
	/// similar names.
	/// </summary>
	STT_TARGET = 0,
	STT_ARRIVE_MAP,
	STT_NPC_SPEAK,
	STT_KILLMONSTER,
	STT_GATHERITEM,
	STT_ENTERAREA,
	STT_GATHERNOITEM,
	STT_KILLMONSTERLOOTITEM,
	STT_USEITEM,
	STT_FINDITEM,
	STT_GUILD,
	STT_LIMIT_TIME,
	STT_COMMON,
	STT_LETTER,
	STT_DELIVERY,
	STT_KILLBOSS,
	STT_REACHLEVEL,
	STT_PASSCOPY,
	STT_INTENSIFY_EQUIP,
	STT_REFINE_EQUIP,
	STT_TRAIN,
	STT_LEVEL_UP,
	STT_BAOXIANG,
	STT_SHANGXIANG,
	STT_LIBAO,
	STT_USE_ITEM,
}

public struct normalDataBase
{
	public int id;
	public int type;
	public int grade;
	public int attribute;
	public int level_limit;
	/// <summary>
	/// In a default struct effectType is SKILL_TBEGIN (0), not INVAILD_SKILL_TABLE.
	/// </summary>
	public SlotType effectType;//该技能是主动技能还是被动
	public string iconName;//技能的Icon名
	public string name;//技能名
	public string description;//技能描述
}

public struct BagKeFuDan{
	public long guid;
	public string name;
	public int level;
	public int type;
}

public enum Profs{
	SOLIDER = 0,
	WIZARD,
	TREATER,
}

internal enum RefineEquipRes
{
	REFINEEQUIP_SUCCESS = 0,//强化成功
	REFINEEQUIP_NOTENOUGHGOLD,//强化时没有足够的金币
	REFINEEQUIP_ITEMERR,//使用了非法道具
	REFINEEQUIP_NOTEQUIP,//玩家的对象素非任何装备
	REFINEEQUIP_MAXLV,//放到最高强化等级的基础上了	
	REFINEEQUIP_NOTENOUGHITEM,//强化道具数量不够                       
	REFINEEQUIP_INJECT,//强化时除该玩家没有没有强化类道具外采用还有其他方式作弊
	REFINEEQUIP_INBATTLEGROUND,//在战场过程中不允许
	/// <summary>
	/// REFINEEQUIP_MAX evaluates to 8, the count of result codes before it.
	/// </summary>
	REFINEEQUIP_MAX,
}

public struct itemUsed//used by item base
{
	public long guid; //道具的guid
	public long itemID;
	public int itemNum;
};

internal enum RankColor
{
	NULL = 0,
	WHITE,
	GREEN,
	BLUE,
	PURPLE,
}

public struct WealthCellData{
	public string m_Name;
	public int m_Num;
	public string m_Award;
	public int m_Level;
	public long m_Id;
	public byte m_IsHasGetAward;
};

public struct PowerCellData{
	public string m_Name;
	public int m_PartnerSumCount;
	public int m_BestQuaPartnerNum;
	public int m_AlivePartnerNum;
	public long m_SumFightPower;
	public int m_Level;
	public long m_Id;
	public byte m_IsHasGetAward;
}

public struct RechargeCellData
{
	public string m_ItemID;
	public string m_MoneyInfo;
	public string m_SellInfo;
	public double m_MoneyNum;
	public double m_OriginalMoneyNum;
}

public struct PlayerEquMSG{
	public long guid;
	public int itemID;
	public short intiLvl;
	/// <summary>
	/// The three holes are separate fixed fields, not a collection, so code reads them one by one
	/// and cannot loop over them.
	/// </summary>
	public BpItemGem WeaponHole1;
	public BpItemGem WeaponHole2;
	public BpItemGem WeaponHole3;
};

public enum BUFFTYPE
{
	BUFFTYPE_ADD_HP = 0,	//恢复血量
	BUFFTYPE_ADD_MP,		//恢复法力
	BUFFTYPE_ADD_ANGER,		//恢复怒气
	BUFFTYPE_ADD_SPEED,		//加速
	BUFFTYPE_ADD_ATTACK,	//增加物理攻击力
	BUFFTYPE_REDUCE_HP,		//加速
	BUFFTYPE_REDUCE_ATTACK,	//降低攻击力
}

public enum Task_State
{
	TASK_CANNOT_ACCEPT = 1,			//不可接受
	TASK_CAN_ACCEPT,				//可接受
	TASK_ACCEPTED_UNDONE,			//已接受未完成
	TASK_DONE_NOT_DRAWPRIZE,		//任务已完成未领取奖励
	TASK_DONE,						//任务已完成
	TASK_FAILED,					//任务失败
	/// <summary>
	/// Aliases: TASK_COMPLETED_UNCOMMITED equals 4 and TASK_COMMITED equals 5. Because the enum
	/// starts at 1, default(Task_State) is 0 and matches no state.
	/// </summary>
	TASK_COMPLETED_UNCOMMITED = TASK_DONE_NOT_DRAWPRIZE,
	TASK_COMMITED = TASK_DONE,
}

public enum TaskEffectType
{
	NULL = 0,
	WEN,
	TAN,
}

public enum TASK_QUALITY_TYPE
{
	TASK_QUALITY_INVALID = 0,
	TASK_QUALITY_GREEN,
	TASK_QUALITY_BLUE,
	TASK_QUALITY_PURPLE,
	TASK_QUALITY_ORANGE,
};

public enum FADEDIRECTION
{
	FADEIN,
	FADEOUT,
}

public enum POPTYPE
{	
	/// <summary>
	/// POP_NONE is 0, so it is also what an unassigned POPTYPE holds.
	/// </summary>
	POP_NONE,//几个类型都不是就置为默认值
	POP_PARTNER,//升级弹出,
	POP_UPDIR,//升级弹出,装备已经满了,仙宗武倍也已经更新了
	POP_SECLET_FAOBAO,//神秘法宝
}

public enum SpriteType
{
	SPRITETYPE_SUPPLY,
	SPRITETYPE_MONSTER,
}

public enum MoveDirect
{
	MOVE_UP = 0,
	MOVE_DOWN,
	MOVE_LEFT,
	MOVE_RIGHT,
}

public enum SKYEXCHANGEITEMRESULT
{
	SUCCESS = 0,		//成功
	NOENOUGHITEM,		//物品不足
	NOENOUGHMONEY,		//元宝不足
	LEVELLIMITED,		//等级限制
	FINISHED,			//兑换次数完
	OTHERERROR,			//其它错误
}

public enum SKYENTERRESULT
{
	SUCCESS = 0,	//成功
	NOENOUGHITEM,	//物品不足
	NOENOUGHMONEY,	//元宝不足
	LEVELLIMITED,	//等级限制
	NOTINACTIVITYTIME,	//不在活动时间
	FINISHED,		//次数已满
	OTHERERROR,		//其它错误
}

public enum SkyActivityTag
{
	COVER = 0,
	SHOP,
	Show = COVER,
}

public enum SkyEnterTimeType
{
	START = 0,
	FINISH,
	FINISHED,
}

public enum SeriesLoginAwardState
{
	SERIESLOGINAWARD_UNFINISHED = 0,
	SERIESLOGINAWARD_FINISHED,
	SERIESLOGINAWARD_GOTAWARD,
}

public struct MonsterBossData{
	public int award;	//荣誉值	
	public string monsterName;//怪物名	
	public int monsterPercent;//血量百分比	
	public string monsterHead;
	/// <summary>
	/// sortId and force are uint; comparing them with an int promotes both sides to long, and
	/// assigning either to an int needs an explicit cast.
	/// </summary>
	public uint sortId;
	public uint force;
};

public struct MonsterBoss{
	public int monsterModelId;
	public int monsterStartTime;//开始时间
	public uint monsterId;//怪物的Id(激活怪物的相关详细信息)
};

public struct HonorFriend{
	public string name;	//名字
	public int level;	//级别
	public int honor;	//荣誉值
	public int reward;	//本周玩家对好友友情造成的伤害领取奖励
};

public struct BuffTime{
	public int fBuffleftTime;
	public int lBuffleftTime;
}

public enum TaoShuState
{
	/// <summary>
	/// States take 0 to 6 in declaration order, with DEFAULT as 0.
	/// </summary>
	DEFAULT = 0,		//->还未摇过
	NO_RIPE,			//->未成熟
	RIPE,				//->成熟
	SHAKEING,			//->正在摇
	SHAKED,				//->已经摇了
	AWARD,				//->奖励
	DOWN,				//->采摘
}

public enum DemonInvadeType{
	DEMON_INVADE_DAMAGE = 0,
	DEMON_INVADE_KILL,
}

public struct ItemWishMSG{
	public long guid;
	public int specialProp;//道具Id
};

public enum EquipSetType
{
	EQUIPSET_ADDATTR,
	EQUIPSET_ADDSKILL,
}

public enum SkillWhereType{
	SKILL_SHORTCUT,
	SKILL_TASKPRIZE,
}

#region 队伍相关
public enum TeamWorkMapState
{
	UNOPENED = 0,
	OPENED,
	PASSED,
}

public enum TeamWorkMapSpcState
{
	SPCSTATE_PREPARE = 0,
	SPCSTATE_START,
}

public enum TeamWorkInstaceKickType
{
	TIMEISOVER = 0,	//时间到了
	SUCCESS,		//通关
	JUSTKICK,		//踢掉人
}

#endregion

public enum TrainingResult
{
	TRAININGRES_SUCCESS=0,
	TRAININGRES_OTHERERROR,						// 其他错误
	TRAININGRES_NOENOUGHPOTENTIAL,				// 潜能不足
	TRAININGRES_NOENOUGHMONEY,					// 银两不足
	TRAININGRES_NOSUCHPARTNER,					// 该战背不存在
	TRAININGRES_NOENOUGHITEM,					// 道具不足
}
public struct TmNetSpcState
{
	/// <summary>
	/// All fields are int except m_Rank, which is a byte limited to 0 to 255; a default instance
	/// has every stat at 0.
	/// </summary>
	public int ui4CurHp;
	public int ui4MaxHp;
	public int ui4HpRec;
	public int ui4PhyAttack;
	public int ui4PhyDefense;
	public int ui4Anger;
	public int ui4AngerMax;
	public int ui4Roar;
	public int m_TrainHP;
	public int m_TrainAttack;
	public int m_TrainDefense;
	public int m_TrainRoar;
	public int m_AttackPower;
	public byte m_Rank;
	public int ui4Physique;
	public int ui4Spirit;
	public int ui4Status;
	public int ui4Bright;
	public int ui4CurMp;
	public int ui4MaxMp;
	public int ui4MpRec;
	public int ui4MagicAttack;
	public int ui4MagicDefense;
	public int ui4AttackPower;
	public int ui4HitRate;
	public int ui4DodgeRate;
	public int ui4CruelRate;
	public int ui4Tenacity;
	public int ui4Lead;
	public int ui4KindValue;
	public int ui4GuiltyValue;
	public int ui4Miaosha;
	public int ui4Gedang;
	public int ui4Baoji;
	public int ui4Chaizhao;
	public int ui4Pofang;
	public int ui4Zhaojiao;
}

public enum ESCAPE_RESULT_TYPE
{
	/// <summary>
	/// Only ESCAPE_RESULT_SUCC is 0; ESCAPE_RESULT_FAIL is 4, after the three map-change results.
	/// </summary>
	ESCAPE_RESULT_SUCC = 0,
	ESCAPE_RESULT_TO_BIGGER_MAP,
	ESCAPE_RESULT_TO_SMALLER_MAP,
	ESCAPE_RESULT_TO_CUR_MAP,
	ESCAPE_RESULT_FAIL,
};

public enum PriorityType
{
	/// <summary>
	/// Numbered by position from 0, so PRIOR_QUIT is 36; inserting a member shifts every value
	/// after it.
	/// </summary>
	PRIOR_DEFAULT = 0,
	PRIOR_ROLE,
	PRIOR_BAG,
	PRIOR_SKILL,
	PRIOR_EQUIP,
	PRIOR_PARTNER,
	PRIOR_DONGTIAN,
	PRIOR_TASK,
	PRIOR_LOOPTASK,
	PRIOR_SKYTASK,
	PRIOR_SKYACTIVITY,
	PRIOR_SHOP,
	PRIOR_SETTINGS,
	PRIOR_ACTIVITY,
	PRIOR_FRIEND,
	PRIOR_CHAT,
	PRIOR_WORLDMAP,
	PRIOR_SEARCH,
	PRIOR_MAIL,
	PRIOR_COMPETE,
	PRIOR_NPCTALK,
	PRIOR_VIP,
	PRIOR_DOWNLOAD,
	PRIOR_ONLINEAWARD,
	PRIOR_LOGINAWARD,
	PRIOR_REWARD,
	PRIOR_RIDE,
	PRIOR_DANGUARD,
	PRIOR_DIERELIVE,
	PRIOR_CHALLENGESINGLE,
	PRIOR_NEWCOMERHELPER,
	PRIOR_HAOLISONGBUTING,
	PRIOR_HELLHUODONG,
	PRIOR_GODREGION,
	PRIOR_FABAO,
	PRIOR_ROADWEST,
	PRIOR_QUIT,
};
