public enum Login_Type
{
	/// <summary>
	/// LT_IDLE is 0, the default for an unset login type.
	/// </summary>
	LT_IDLE = 0,	// 无
	LT_FREE,		// 移动设备游客登陆
	LT_GAME,		// 正常登陆
	
	/// <summary>
	/// Every member below numbers from its position; reordering or inserting renumbers all later
	/// platforms.
	/// </summary>
	PC___BP,		// PC 平台 斗破接入
	LT_QQAC,		// QQ
	LT_WBAC,		// 微博
	LT_RRAC,		// 人人
	
	IOS__91,		// IOS 	   91平台
	a_sbdyx,		// Android 百度游戏平台
	IOS__PP,		// IOS     PP平台
	a_s__dj,		// Android 当乐平台
	IOS__QY,		// IOS     机锋平台
	a_s__uc,		// Android UC平台
	IOS__DL,		// IOS     当乐平台
	IOS_360,		// IOS     360平台
	IOS__KX,		// IOS     快用平台
	IOS__BD,		// IOS     百度平台
	IOS_PGY,	
	IOS__FG,		// IOS     风格平台
	IOS__RL,		// IOS     热乐平台
	IOS__FL,		// IOS     飞流平台
	IOS_PPS,		// IOS     pps平台
	
	a_sdown,		// 官网下载，现在需要区分安卓和ios
	a_s360_,		// 360平台下载
	a_s__qy,
	ias__qy,		// ios 应用包和应用外分开 QY_应用包下载
	
	a_s__xm,		// 小米电信平台下载
	a_sbdzf,		//安卓百度助手接入器
	ios__dj,		//当乐ＩＯＳ平台下载
	iosqytw,		//繁体ios机锋
	iasqytw,		//繁体android机锋
	a_sqytw,		//机锋安卓繁体
	agsqytw,		//机锋谷歌自运营繁体
	IOS__Q9,		// IOS_Q9平台
	IOS_006,		// 安卓006平台
	IOS_007,		// 安卓007平台
	// 新增平台
	IOS_008,
	IOS_009,

	// --- Android 平台
	AND__PP,		// Android PP平台
	AND__91,		// Android 91平台
	AND__QY,		// Android 机锋平台
	AND__KX,		// Android 快用平台
	AND__BD,		// Android 百度平台
	AND__DJ,		// Android 当乐平台
	AND_360,		// Android 360平台
	AND__UC,		// Android UC平台
	AND__DL,		// Android 当乐平台
	AND__AZ,		// Android 安智平台 ->名称错误 实际是 豌豆荚
	AND_WDJ,		// Android 豌豆荚平台 ->前面搞错了
	AND__SG,		// Android 三星平台
	AND_MZW,		// Android MZW平台
	AND_RER,		// Android RER平台
	AND__FG,		// Android 风格平台
	AND__RL,		// Android 热乐平台
	AND__FL,		// Android 飞流平台
	AND_PPS,		// Android PPS平台
	AND__CK,        // Android 锤子平台
	//以后添加在此处之间
	AND_000,
  	AND_001,
	AND_002,
 	AND_003,     
  	AND_004,
  	AND_005,
  	AND_006,
   	AND_007,
   	AND_008,
   	AND_009,
   	AND_010,
   	AND_011,
   	AND_012,
   	AND_013,
  	AND_014,
   	AND_015,
   	AND_016,
   	AND_017,
   	AND_018,
   	AND_019,
   	AND_020,
   	AND_021,
   	AND_022,
   	AND_023,
   	AND_024,
   	AND_025,
   	AND_026,
   	AND_027,
   	AND_028,
   	AND_029,

	/// <summary>
	/// LT_END stays last so its value equals the number of login types.
	/// </summary>
	LT_END,

};
